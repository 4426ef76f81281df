/*
 * Packs objects into byte arrays and parses byte arrays back into objects by reflecting over their
 * public fields, laying each field out where a sequential struct with the declared Pack would
 * place it in memory. StructToBytes writes each field after padding its start to min(Pack, field
 * alignment) and pads the end to min(Pack, widest field). StructBitConverter repeats the same walk
 * while reading, and GetStructLength computes the same size without data and caches it per type.
 * GetByteAlignNum supplies the widest-field alignment all three share, and
 * GetArrayLengthByAttribute supplies array sizes from MyTypeAttribute; in the writer and reader a
 * size of 0 or 1 means the size comes from the data. Nested structs and arrays of structs recurse
 * through these same methods, and the list, split, copy and row/column helpers are byte-array
 * utilities around that core.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;


/// <summary>
/// 数据操作类
/// byte[] 转换为结构体，结构体转换为 byte[]
/// </summary>
public class DataParse
{
    #region 内存对齐代码
    //at x86 0-32位  0x xx 字节对齐（4的倍数）
    //at x64 0-64位  0x xx xx 字节对齐（8的倍数）
    /// <summary>
    /// 按字节对齐 结构体转换为  byte[]
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static byte[] StructToBytes(object obj)
    {
        // Scratch buffer for the whole packed struct, trimmed to the used length at the end. A
        // packed result longer than 2048 bytes would index past it and throw
        // IndexOutOfRangeException. Its zero fill is what padding bytes are left as.
        byte[] tempBytes = new byte[2048];
        Type msgType = obj.GetType();

        int index = 0;//当前索引
        int tIndex = 1;//当前类型的位数
        int byteAlignIndex = 0;//用于对结构体进行字节对齐时候的字节数
        // Padding applies only to a sequential layout with Pack above 1. Pack 0 (the default),
        // Pack 1 or explicit layout give 1, so every field is written back to back. With Pack 4, a
        // byte followed by an int puts the byte at 0, three zero bytes after it, and the int at 4.
        int structAlignNum = msgType.StructLayoutAttribute.Pack > 1 
                            && msgType.StructLayoutAttribute.Value == LayoutKind.Sequential ? msgType.StructLayoutAttribute.Pack : 1;


        // Fields are written in the order GetFields returns them, and that order fixes the byte
        // layout. The reader and the length code walk the same order, so all three must stay in
        // step when a type case is added or changed.
        FieldInfo[] msgFis = msgType.GetFields();
        for (int k = 0, kLength = msgFis.Length; k < kLength; k++)
        {
            FieldInfo msgFi = msgFis[k];
            Type filedType = msgFi.FieldType;
            byte[] temp = null;
            // Dispatches on the simple type name. Scalars are written by BitConverter in the
            // platform's byte order, and each sets tIndex to its natural size, which later becomes
            // its alignment unit.
            switch (filedType.Name)
            {
                case "Int32":
                    temp = BitConverter.GetBytes((Int32)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 4;
                    break;
                case "UInt32":
                    temp = BitConverter.GetBytes((UInt32)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 4;
                    break;
                case "Single":
                    temp = BitConverter.GetBytes((Single)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 4;
                    break;
                case "Byte":
                    // A byte needs no conversion and has alignment 1.
                    temp = new byte[1];
                    temp[0] = (byte)msgType.GetField(msgFi.Name).GetValue(obj);
                    tIndex = 1;
                    break;
                case "Int16":
                    temp = BitConverter.GetBytes((Int16)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 2;
                    break;
                case "UInt16":
                    temp = BitConverter.GetBytes((UInt16)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 2;
                    break;
                case "Char":
                    temp = BitConverter.GetBytes((Char)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 2;
                    break;
                case "Int64":
                    temp = BitConverter.GetBytes((Int64)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 8;
                    break;
                case "UInt64":
                    temp = BitConverter.GetBytes((UInt64)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 8;
                    break;
                case "Double":
                    temp = BitConverter.GetBytes((Double)msgType.GetField(msgFi.Name).GetValue(obj));
                    tIndex = 8;
                    break;
                case "Byte[]":
                    byte[] valixBytes = (byte[])msgType.GetField(msgFi.Name).GetValue(obj);
                    // Byte[]: the attribute gives a fixed width, and 0 or 1 falls back to the
                    // actual length, so a null array then contributes no bytes. With width 16 and
                    // a 5-byte value, the field is 5 data bytes followed by 11 zeros.
                    int maxByteLenth = GetArrayLengthByAttribute(msgFi);
                    maxByteLenth = maxByteLenth <= 1 ? (valixBytes != null ? valixBytes.Length : 0) : maxByteLenth;
                    temp = new byte[maxByteLenth];
                    if (valixBytes != null)
                    {
                        MemCpy(temp, valixBytes, 0);
                    }
                    tIndex = 1;
                    break;
                case "Byte[][]":
                    byte[][] byteArrays = (byte[][])msgType.GetField(msgFi.Name).GetValue(obj);
                    int length = GetArrayLengthByAttribute(msgFi);
                    // The attribute value is split by Engine.SystemManager into front and back.
                    // The field occupies front × back bytes, filled row by row by TwoArrayToArray
                    // with back as the row width, and it stays all zero when the array is null.
                    var front = Engine.SystemManager.ReturnFrontValueInShort((short)length);
                    var back = Engine.SystemManager.ReturnBackValueInShort((short)length);
                    temp = new byte[front * back];
                    if (byteArrays != null)
                    {
                        DataParse.TwoArrayToArray(byteArrays, temp, front, back);
                    }
                    tIndex = 1;
                    break;
                case "Int32[]":
                    int[] iArray = (int[])msgType.GetField(msgFi.Name).GetValue(obj);
                    // Elements are first converted into iTempByte, then copied into a buffer sized
                    // by the attribute. A declared length of 3 holding 2 ints gives 8 data bytes
                    // and 4 trailing zeros, while a declared length of 0 or 1 uses the actual
                    // count. UInt32[], Int16[] and UInt16[] below repeat this pattern with their
                    // element widths.
                    byte[] iTempByte = new byte[iArray.Length * 4];
                    int iArrayIndex = 0;
                    for (int i = 0, iLength = iArray.Length; i < iLength; i++)
                    {
                        byte[] single = BitConverter.GetBytes(iArray[i]);
                        MemCpy(iTempByte, single, iArrayIndex);
                        iArrayIndex += 4;
                    }
                    int maxIntLenth = GetArrayLengthByAttribute(msgFi);
                    maxIntLenth = maxIntLenth <= 1 ? iArray.Length : maxIntLenth;
                    temp = new byte[maxIntLenth * 4];
                    if (iTempByte != null)
                    {
                        MemCpy(temp, iTempByte, 0);
                    }
                    tIndex = 4;
                    break;
                case "UInt32[]":
                    UInt32[] uiArray = (UInt32[])msgType.GetField(msgFi.Name).GetValue(obj);
                    byte[] uiTempByte = new byte[uiArray.Length * 4];
                    int uiArrayIndex = 0;
                    for (int i = 0, iLength = uiArray.Length; i < iLength; i++)
                    {
                        byte[] single = BitConverter.GetBytes(uiArray[i]);
                        MemCpy(uiTempByte, single, uiArrayIndex);
                        uiArrayIndex += 4;
                    }
                    int maxUIntLenth = GetArrayLengthByAttribute(msgFi);
                    maxUIntLenth = maxUIntLenth <= 1 ? uiArray.Length : maxUIntLenth;
                    temp = new byte[maxUIntLenth * 4];
                    if (uiTempByte != null)
                    {
                        MemCpy(temp, uiTempByte, 0);
                    }
                    tIndex = 4;
                    break;
                case "Int16[]":
                    // Two-byte elements: a declared length of 4 holding 1 element gives 2 data
                    // bytes followed by 6 zeros.
                    Int16[] i16Array = (Int16[])msgType.GetField(msgFi.Name).GetValue(obj);
                    byte[] i16TempByte = new byte[i16Array.Length * 2];
                    int i16ArrayIndex = 0;
                    for (int i = 0, iLength = i16Array.Length; i < iLength; i++)
                    {
                        byte[] single = BitConverter.GetBytes(i16Array[i]);
                        MemCpy(i16TempByte, single, i16ArrayIndex);
                        i16ArrayIndex += 2;
                    }
                    int maxString16Lenth = GetArrayLengthByAttribute(msgFi);
                    maxString16Lenth = maxString16Lenth <= 1 ? i16Array.Length : maxString16Lenth;
                    temp = new byte[maxString16Lenth * 2];
                    if (i16TempByte != null)
                    {
                        MemCpy(temp, i16TempByte, 0);
                    }
                    tIndex = 2;
                    break;
                case "UInt16[]":
                    UInt16[] ui16Array = (UInt16[])msgType.GetField(msgFi.Name).GetValue(obj);
                    byte[] ui16TempByte = new byte[ui16Array.Length * 2];
                    int ui16ArrayIndex = 0;
                    for (int i = 0, iLength = ui16Array.Length; i < iLength; i++)
                    {
                        byte[] single = BitConverter.GetBytes(ui16Array[i]);
                        MemCpy(ui16TempByte, single, ui16ArrayIndex);
                        ui16ArrayIndex += 2;
                    }
                    int maxUInt16Lenth = GetArrayLengthByAttribute(msgFi);
                    maxUInt16Lenth = maxUInt16Lenth <= 1 ? ui16Array.Length : maxUInt16Lenth;
                    temp = new byte[maxUInt16Lenth * 2];
                    if (ui16TempByte != null)
                    {
                        MemCpy(temp, ui16TempByte, 0);
                    }
                    tIndex = 2;
                    break;
                case "Int64[]":
                case "UInt64[]":
                case "Char[]":
                    // Copied as they lie in memory, as BitConverter writes each element.
                    Array pArray = (Array)msgType.GetField(msgFi.Name).GetValue(obj);
                    // Char[] elements are 2 bytes wide and Int64[] and UInt64[] elements 8; that
                    // width serves as both the element size and the alignment unit.
                    tIndex = filedType.Name == "Char[]" ? 2 : 8;
                    int maxPLenth = GetArrayLengthByAttribute(msgFi);
                    maxPLenth = maxPLenth <= 1 ? pArray.Length : maxPLenth;
                    // The output is sized by the declared length, or by the actual length for 0 or
                    // 1, and only the actual elements are block-copied, so the remainder stays
                    // zero.
                    temp = new byte[maxPLenth * tIndex];
                    Buffer.BlockCopy(pArray, 0, temp, 0, pArray.Length * tIndex);
                    break;
                default:
                    // Starts at 1 and is replaced below for arrays of structs and nested structs.
                    tIndex = 1;
                    // A primitive type not listed above (for example Boolean) is logged and
                    // skipped entirely, so it contributes no bytes and shifts every later field.
                    if (filedType.IsPrimitive)
                    {
                        Debug.LogError(" 打包错误！！！！   type.Name:" + msgType.Name);
                        continue;
                    }
                    else if (filedType.HasElementType)
                    {
                        //当前tIndex 只针对 最高字节 为1的  如果包含结构体 则 tIndex 为最大结构体字节要求 而不是 1
                        Type elementType = filedType.GetElementType();
                        // Array-of-struct elements align to the widest field of the element type
                        // (see GetByteAlignNum), capped by this struct's Pack.
                        tIndex = Math.Min(structAlignNum, GetByteAlignNum(elementType));

                        // The element count is the declared length, or the actual array length
                        // when the attribute gives 0 or 1. structLength is the element's full
                        // padded size from GetStructLength, not the length StructToBytes returns
                        // for it.
                        int arrayLength = GetArrayLengthByAttribute(msgFi);
                        int structLength = GetStructLength(elementType);
                        Array array = (Array)msgType.GetField(msgFi.Name).GetValue(obj);
                        arrayLength = arrayLength <= 1 ? array.Length : arrayLength;

                        // A separate scratch buffer for the array elements, with the same
                        // 2048-byte capacity as the outer one.
                        byte[] structArrayBytes = new byte[2048];
                        int structArrayIndex = 0;

                        int alignIndex = 0;
                        // Each element start is padded to tIndex relative to the array's own
                        // start, and the position then advances by the padded element size. Take
                        // elements with an int and a short under Pack 1 (length 6), inside an
                        // outer type with Pack 4 (tIndex 4): they land at 0, 8 and 16, and three
                        // of them end at 22.
                        for (int i = 0; i < arrayLength; i++)
                        {
                            alignIndex = structArrayIndex % tIndex;
                            if (alignIndex != 0)
                            {
                                structArrayIndex += tIndex - alignIndex;
                            }
                            byte[] eTempByte = StructToBytes(array.GetValue(i));
                            MemCpy(structArrayBytes, eTempByte, structArrayIndex);
                            structArrayIndex += structLength;
                        }
                        // Only the used bytes are kept. The array field's own start is then
                        // aligned with the same tIndex by the shared step below.
                        temp = new byte[structArrayIndex];
                        MemCpy(temp, structArrayBytes, 0, structArrayIndex);
                        structArrayBytes = null;

                    }
                    else
                    {
                        // A nested struct is packed recursively; its result is already padded to
                        // its own Pack, and its alignment is taken from its widest field.
                        temp = StructToBytes(msgType.GetField(msgFi.Name).GetValue(obj));
                        tIndex = GetByteAlignNum(filedType);
                    }
                    break;
            }


            // A field that produced no bytes is logged and skipped, and index does not move.
            if (temp == null)
            {
                Debug.LogError(" 打包错误！！！！   sou is null");
                continue;
            }
            // Shared alignment step: the field's unit is capped by Pack, and index rounds up to
            // the next multiple. With Pack 8 and index 5, a short starts at 6, an int at 8 and a
            // double at 8.
            tIndex = Math.Min(structAlignNum, tIndex);
            byteAlignIndex = index % tIndex;//字节对齐逻辑

            if (byteAlignIndex != 0)
            {
                index += tIndex - byteAlignIndex; // 需要使用 temp[j] = (byte)0; 但是 tempBytes 数组默认就是0，不用处理
            }
            // Writes the field bytes at the aligned position, and any gap keeps the scratch
            // buffer's zeros.
            MemCpy(tempBytes, temp, index);
            index += temp.Length;
        }
        //最外面的结构体字节对齐 和结构体里面的最大字节对齐 保持一致。
        structAlignNum = Math.Min(structAlignNum, GetByteAlignNum(msgType));
        // Trailing padding. With Pack 8 and an int as the widest field, the unit is 4, so a 9-byte
        // body grows to 12. With Pack 1 nothing is added.
        byteAlignIndex = index % structAlignNum;//字节对齐逻辑
        if (byteAlignIndex != 0)
        {
            index += structAlignNum - byteAlignIndex; // 需要使用 temp[j] = (byte)0; 但是 tempBytes 数组默认就是0，不用处理
        }
        // The result is a new array of exactly the used length, trailing padding included.
        byte[] gameByte = new byte[index];
        Array.Copy(tempBytes, gameByte, gameByte.Length);

        return gameByte;
    }
    //获取结构体里面最大字节要求
    private static int GetByteAlignNum(Type type)
    {
        // The widest alignment among all fields: an array counts as its element, a nested struct
        // as its own widest field.
        int index = 1;
        FieldInfo[] fis = type.GetFields();
        for (int i = 0; i < fis.Length; i++)
        {
            Type filedType = fis[i].FieldType;
            Type elementType = filedType.HasElementType ? filedType.GetElementType() : filedType;
            // Scalars and their arrays raise the result to their width, while Byte and Byte[]
            // leave it at 1. A type holding a byte, a short and a nested struct whose widest field
            // is a long returns 8. The nested type's own Pack is not considered here; callers cap
            // the result with theirs.
            if (filedType.Name == "Int32" || filedType.Name == "UInt32" || filedType.Name == "Int32[]" || filedType.Name == "UInt32[]" || filedType.Name == "Single")
            {
                index = Math.Max(index, 4);
            }
            else if (filedType.Name == "Int16" || filedType.Name == "UInt16" || filedType.Name == "Int16[]" || filedType.Name == "UInt16[]" || filedType.Name == "Char" || filedType.Name == "Char[]")
            {
                index = Math.Max(index, 2);
            }
            else if (filedType.Name == "Int64" || filedType.Name == "UInt64" || filedType.Name == "Int64[]" || filedType.Name == "UInt64[]" || filedType.Name == "Double")
            {
                index = Math.Max(index, 8);
            }
            else if (elementType.IsValueType && !elementType.IsPrimitive)
            {
                index = Math.Max(index, GetByteAlignNum(elementType));
            }
        }
        return index;
    }
    /// <summary>
    /// 按字节对齐  byte[] 转换为 结构体
    /// </summary>
    /// <param name="receiveData"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static object BytesToStruct(byte[] receiveData, Type type)
    {
        // Any exception from parsing is logged with the type name, the received length and the
        // computed struct length, then thrown again, so callers still see the failure.
        try
        {
            return StructBitConverter(receiveData, type);
        }
        catch(Exception e)
        {
            Debug.LogError("解析服务器数据出错，数据长度不一致！结构体名字：" + type.Name + "数据长度： "+ receiveData.Length +"结构体长度：" + GetStructLength(type));
            throw e;
        }
    }

    private static object StructBitConverter(byte[] receiveData, Type type)
    {
        // Activator returns the struct boxed. FieldInfo.SetValue writes into that box, so every
        // field assignment lands on the same instance, which is returned still boxed.
        object structObj = Activator.CreateInstance(type);
        int receiveDataIndex = 0;//解析数据的当前索引
        int tIndex = 0;//每个字段所占的位数（最小存储单元）
        int alignIndex = 0;//字节对齐的索引
        // Uses the same Pack rule as StructToBytes, so a reader and a writer on one type agree on
        // every offset.
        int structAlignNum = type.StructLayoutAttribute.Pack > 1 
                    && type.StructLayoutAttribute.Value == LayoutKind.Sequential ? type.StructLayoutAttribute.Pack : 1;

        // Fields are read in the same order StructToBytes writes them.
        FieldInfo[] fis = type.GetFields();
        for (int k = 0, kLength = fis.Length; k < kLength; k++)
        {
            FieldInfo fi = fis[k];
            Type filedType = fi.FieldType;
            object temp;
            switch (filedType.Name)
            {
                case "Int32":
                    {
                        // Each scalar case aligns receiveDataIndex to min(Pack, width) before
                        // reading and then advances by the full width. With Pack 4 and index 6, an
                        // int is read from bytes 8 to 11 and the index becomes 12. The other
                        // scalar cases repeat this with their own widths.
                        tIndex = Math.Min(structAlignNum, 4);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToInt32(receiveData, receiveDataIndex);
                        receiveDataIndex += 4;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "UInt32":
                    {
                        tIndex = Math.Min(structAlignNum, 4);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToUInt32(receiveData, receiveDataIndex);
                        receiveDataIndex += 4;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Single":
                    {
                        tIndex = Math.Min(structAlignNum, 4);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToSingle(receiveData, receiveDataIndex);
                        receiveDataIndex += 4;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Byte":
                    {
                        // Bytes need no alignment and are read in place.
                        temp = receiveData[receiveDataIndex];
                        receiveDataIndex += 1;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Int16":
                    {
                        tIndex = Math.Min(structAlignNum, 2);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToInt16(receiveData, receiveDataIndex);
                        receiveDataIndex += 2;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "UInt16":
                    {
                        tIndex = Math.Min(structAlignNum, 2);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToUInt16(receiveData, receiveDataIndex);
                        receiveDataIndex += 2;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Char":
                    {
                        tIndex = Math.Min(structAlignNum, 2);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToChar(receiveData, receiveDataIndex);
                        receiveDataIndex += 2;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "UInt64":
                    {
                        tIndex = Math.Min(structAlignNum, 8);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToUInt64(receiveData, receiveDataIndex);
                        receiveDataIndex += 8;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Int64":
                    {
                        tIndex = Math.Min(structAlignNum, 8);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToInt64(receiveData, receiveDataIndex);
                        receiveDataIndex += 8;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Double":
                    {
                        tIndex = Math.Min(structAlignNum, 8);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        temp = BitConverter.ToDouble(receiveData, receiveDataIndex);
                        receiveDataIndex += 8;
                        type.GetField(fi.Name).SetValue(structObj, temp);
                    }
                    break;
                case "Byte[]":
                    // A Byte[] with declared length 0 or 1 takes every byte left in the buffer, so
                    // any field after it starts at the end of the data.
                    int bLenth = DataParse.GetArrayLengthByAttribute(fi);
                    byte[] byteTemp;
                    if(bLenth <= 1)
                    {
                        int restLenth = receiveData.Length - receiveDataIndex;
                        byteTemp = new byte[restLenth];
                        Array.Copy(receiveData, receiveDataIndex, byteTemp, 0, restLenth);
                        receiveDataIndex += restLenth;
                        type.GetField(fi.Name).SetValue(structObj, byteTemp);
                        break;
                    }
                    // A fixed-length byte array is read byte by byte without alignment. Reading
                    // past the end throws IndexOutOfRangeException, which BytesToStruct logs and
                    // throws again.
                    byteTemp = new byte[bLenth];
                    for (int i = 0; i < bLenth; i++)
                    {
                        byteTemp[i] = receiveData[receiveDataIndex];
                        receiveDataIndex += 1;
                    }
                    type.GetField(fi.Name).SetValue(structObj, byteTemp);
                    break;
                case "Byte[][]":
                    // Read as front rows of back bytes each, from the same attribute split the
                    // writer uses, with no alignment.
                    int b2Length = DataParse.GetArrayLengthByAttribute(fi);
                    int front = Engine.SystemManager.ReturnFrontValueInShort((short)b2Length);
                    int back = Engine.SystemManager.ReturnBackValueInShort((short)b2Length);
                    byte[][] byteArrays = new byte[front][];
                    for (int i = 0; i < front; i++)
                    {
                        byte[] single = new byte[back];
                        for (int j = 0; j < back; j++)
                        {
                            single[j] = receiveData[receiveDataIndex];
                            receiveDataIndex += 1;
                        }
                        byteArrays[i] = single;

                    }
                    type.GetField(fi.Name).SetValue(structObj, byteArrays);
                    break;
                case "Int32[]":
                    {
                        // Array cases align once on the element width before the first element;
                        // the elements that follow are contiguous.
                        tIndex = Math.Min(structAlignNum, 4);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        // An Int32[] without a fixed length reads whole ints from what is left: 10
                        // remaining bytes give 2 elements, and the last 2 bytes stay unread. The
                        // other unbounded array cases follow the same rule with their widths.
                        if(arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 4;
                            int[] lastArrayTemp = new int[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToInt32(receiveData, receiveDataIndex);
                                receiveDataIndex += 4;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        // A fixed length reads exactly that many elements, including any zeros the
                        // writer padded in.
                        int[] arrayTemp = new int[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToInt32(receiveData, receiveDataIndex);
                            receiveDataIndex += 4;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                case "UInt32[]":
                    {
                        tIndex = Math.Min(structAlignNum, 4);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        if (arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 4;
                            UInt32[] lastArrayTemp = new UInt32[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToUInt32(receiveData, receiveDataIndex);
                                receiveDataIndex += 4;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        UInt32[] arrayTemp = new UInt32[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToUInt32(receiveData, receiveDataIndex);
                            receiveDataIndex += 4;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                case "Int16[]":
                    {
                        tIndex = Math.Min(structAlignNum, 2);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        if (arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 2;
                            Int16[] lastArrayTemp = new Int16[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToInt16(receiveData, receiveDataIndex);
                                receiveDataIndex += 2;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        Int16[] arrayTemp = new Int16[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToInt16(receiveData, receiveDataIndex);
                            receiveDataIndex += 2;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                case "UInt16[]":
                    {
                        tIndex = Math.Min(structAlignNum, 2);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        if (arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 2;
                            UInt16[] lastArrayTemp = new UInt16[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToUInt16(receiveData, receiveDataIndex);
                                receiveDataIndex += 2;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        UInt16[] arrayTemp = new UInt16[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToUInt16(receiveData, receiveDataIndex);
                            receiveDataIndex += 2;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                // Char elements are decoded from 2 bytes each by BitConverter, matching the block
                // copy used when writing.
                case "Char[]":
                    {
                        tIndex = Math.Min(structAlignNum, 2);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        if (arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 2;
                            char[] lastArrayTemp = new char[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToChar(receiveData, receiveDataIndex);
                                receiveDataIndex += 2;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        char[] arrayTemp = new char[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToChar(receiveData, receiveDataIndex);
                            receiveDataIndex += 2;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                case "Int64[]":
                    {
                        tIndex = Math.Min(structAlignNum, 8);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        if (arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 8;
                            Int64[] lastArrayTemp = new Int64[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToInt64(receiveData, receiveDataIndex);
                                receiveDataIndex += 8;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        Int64[] arrayTemp = new Int64[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToInt64(receiveData, receiveDataIndex);
                            receiveDataIndex += 8;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                case "UInt64[]":
                    {
                        tIndex = Math.Min(structAlignNum, 8);
                        alignIndex = receiveDataIndex % tIndex;
                        if (alignIndex != 0)
                        {
                            receiveDataIndex += tIndex - alignIndex;
                        }
                        int arrayLength = GetArrayLengthByAttribute(fi);
                        if (arrayLength <= 1)
                        {
                            var lastArrayLength = (receiveData.Length - receiveDataIndex) / 8;
                            UInt64[] lastArrayTemp = new UInt64[lastArrayLength];
                            for (int i = 0; i < lastArrayLength; i++)
                            {
                                lastArrayTemp[i] = BitConverter.ToUInt64(receiveData, receiveDataIndex);
                                receiveDataIndex += 8;
                            }
                            type.GetField(fi.Name).SetValue(structObj, lastArrayTemp);
                            break;
                        }
                        UInt64[] arrayTemp = new UInt64[arrayLength];
                        for (int i = 0; i < arrayLength; i++)
                        {
                            arrayTemp[i] = BitConverter.ToUInt64(receiveData, receiveDataIndex);
                            receiveDataIndex += 8;
                        }
                        type.GetField(fi.Name).SetValue(structObj, arrayTemp);
                    }
                    break;
                default:
                    {
                        // An unsupported primitive field such as Boolean stops parsing, and the
                        // method returns null instead of an object; BytesToStruct returns that
                        // null to its caller.
                        if (filedType.IsPrimitive)
                        {
                            Debug.LogError(" DataParse解析包的时候错误！！ " + filedType.Name);
                            return null;
                        }
                        else if (filedType.HasElementType)
                        {
                            Type elementType = filedType.GetElementType();
                            tIndex = Math.Min(structAlignNum, DataParse.GetByteAlignNum(elementType));//当前tIndex 只针对 最高字节 为1的  如果包含结构体 则 tIndex 为最大结构体字节要求 而不是 1

                            // The element step is the padded length from GetStructLength, the same
                            // step the writer uses between elements.
                            int structLength = DataParse.GetStructLength(elementType);
                            // As the writer, a declared size of 0 or 1 means no fixed size: the
                            // array takes the whole elements left in the buffer.
                            int arrayLength = GetArrayLengthByAttribute(fi);
                            arrayLength = arrayLength <= 1 ? (receiveData.Length - receiveDataIndex) / structLength : arrayLength;
                            Array array = Array.CreateInstance(elementType, arrayLength);
                            for (int i = 0; i < arrayLength; i++)
                            {
                                // The array start gets aligned with the same tIndex on the first
                                // pass, so aligning against the absolute index reproduces the
                                // writer's offsets relative to the array. With 22 bytes left and
                                // 6-byte elements at tIndex 4, three elements are read from
                                // offsets 0, 8 and 16.
                                alignIndex = receiveDataIndex % tIndex;
                                if (alignIndex != 0)
                                {
                                    receiveDataIndex += tIndex - alignIndex;
                                }

                                // Each element is copied into its own buffer so the recursive
                                // parse sees it at offset 0. Going through BytesToStruct means a
                                // failing element is logged under its own type before the
                                // exception propagates.
                                byte[] structBytes = new byte[structLength];
                                Array.Copy(receiveData, receiveDataIndex, structBytes, 0, structLength);
                                temp = BytesToStruct(structBytes, elementType);
                                array.SetValue(temp, i);
                                receiveDataIndex += structLength;
                            }
                            type.GetField(fi.Name).SetValue(structObj, array);

                        }
                        else
                        {
                            // A nested struct aligns on its widest field's alignment, capped by
                            // this struct's Pack, mirroring StructToBytes.
                            tIndex = Math.Min(structAlignNum, DataParse.GetByteAlignNum(filedType));
                            alignIndex = receiveDataIndex % tIndex;
                            if (alignIndex != 0)
                            {
                                receiveDataIndex += tIndex - alignIndex;
                            }

                            // A nested struct takes exactly GetStructLength bytes, trailing
                            // padding included, so the next field starts where the writer put it.
                            int structLength = DataParse.GetStructLength(filedType);
                            byte[] structBytes = new byte[structLength];
                            Array.Copy(receiveData, receiveDataIndex, structBytes, 0, structLength);
                            temp = BytesToStruct(structBytes, filedType);
                            receiveDataIndex += structLength;
                            type.GetField(fi.Name).SetValue(structObj, temp);
                        }
                    }
                    break;
            }
        }
        return structObj;
    }
    //从字节数据中读取T类型结构体数组
    private static object GetStructValue<T>(int arrayLength, Type elementType, ref int start, byte[] receiveData) where T : struct
    {
        // Reads arrayLength consecutive elements from start with no alignment between them, and
        // leaves start just past the last one through the ref parameter. Each element is parsed by
        // BytesToStruct and unboxed to T, so T must be the runtime type of elementType or the cast
        // throws.
        int structLength = GetStructLength(elementType);
        T[] s = new T[arrayLength];
        for (int i = 0; i < arrayLength; i++)
        {
            byte[] structBytes = new byte[structLength];
            Array.Copy(receiveData, start, structBytes, 0, structLength);
            s[i] = (T)DataParse.BytesToStruct(structBytes, elementType);
            start = start + structLength;
        }
        return s;
    }
    /// <summary>
    /// Keyed by the type itself, so types with the same simple name keep their own lengths. The
    /// cache is static and unsynchronised.
    /// </summary>
    private static Dictionary<Type, int> m_dicStructLength = new Dictionary<Type, int>();
    public static int GetStructLength<T>()
    {
        // Generic shortcut to the cached length lookup.
        Type type = typeof(T);
        return GetStructLength(type);
    }
    //计算结构体的长度 或者值类型长度 
    public static int GetStructLength(Type type)
    {
        // Each type's length is computed once and served from the cache afterwards; nested types
        // are cached as the recursion reaches them.
        if (m_dicStructLength.ContainsKey(type))
        {
            return m_dicStructLength[type];
        }

        FieldInfo[] fis = type.GetFields();
        // Same Pack rule as the writer and the reader.
        int structAlignNum = type.StructLayoutAttribute.Pack > 1 
                    && type.StructLayoutAttribute.Value == LayoutKind.Sequential ? type.StructLayoutAttribute.Pack : 1;
        int length = 0;
        int index = 0;
        int tIndex = 1;//当前类型的位数
        int byteAlignIndex = 0;
        for (int j = 0, jLenth = fis.Length; j < jLenth; j++)
        {
            FieldInfo fi = fis[j];
            Type fitType = fi.FieldType;
            int arrayLength = 0;// 数组长度
            // length is the byte count of the current field and is reset for every field; index is
            // the running offset.
            length = 0;
            switch (fitType.Name)
            {
                case "Int32":
                case "UInt32":
                case "Single":
                    length = 4;
                    tIndex = 4;
                    break;
                case "Byte":
                    length = 1;
                    tIndex = 1;
                    break;
                case "Int16":
                case "UInt16":
                case "Char":
                    length = 2;
                    tIndex = 2;
                    break;
                case "Int64":
                case "UInt64":
                case "Double":
                    length = 8;
                    tIndex = 8;
                    break;
                case "Byte[]":
                    // Arrays count only the declared length from MyTypeAttribute. With no
                    // attribute this is 0, and the field adds no bytes to the computed length.
                    length = GetArrayLengthByAttribute(fi);
                    tIndex = 1;
                    break;  
                case "Int32[]":
                case "UInt32[]":
                    arrayLength = GetArrayLengthByAttribute(fi);
                    // A declared length of 3 on an Int32[] counts 12 bytes, aligned to 4.
                    length = arrayLength * 4;
                    tIndex = 4;
                    break;
                case "Int16[]":
                case "UInt16[]":
                case "Char[]":
                    arrayLength = GetArrayLengthByAttribute(fi);
                    length = arrayLength * 2;
                    tIndex = 2;
                    break;
                case "Int64[]":
                case "UInt64[]":
                    arrayLength = GetArrayLengthByAttribute(fi);
                    length = arrayLength * 8;
                    tIndex = 8;
                    break;
                case "Byte[][]":
                    int num = GetArrayLengthByAttribute(fi);
                    // Counts front × back bytes from the same attribute split as the writer and
                    // the reader.
                    var front = Engine.SystemManager.ReturnFrontValueInShort((short)num);
                    var back = Engine.SystemManager.ReturnBackValueInShort((short)num);
                    length = front * back;
                    tIndex = 1;
                    break;
                default:
                    // Nested structs are measured recursively and cached under their own type.
                    if (!fitType.IsPrimitive)
                    {
                        if (fitType.HasElementType)// 结构体目前是不处理 HasElementType 的 这里 HasElementType 处理 是为了在 已知结构体类型 的类型里 支持数组的数组
                        {
                            Type elementType = fitType.GetElementType();
                            // An array of structs is aligned here on its element type's widest
                            // field, capped by Pack. It then counts the declared length times the
                            // padded element length, so 3 elements of 8 bytes add 24.
                            tIndex = Math.Min(structAlignNum, DataParse.GetByteAlignNum(elementType));
                            byteAlignIndex = index % tIndex;
                            if (byteAlignIndex != 0)
                            {
                                index += tIndex - byteAlignIndex;
                            }
                            arrayLength = GetArrayLengthByAttribute(fi);
                            length = arrayLength * DataParse.GetStructLength(elementType);//T类型数据占用的字节数
                        }
                        else
                        {
                            // A nested struct aligns the same way and adds its own cached padded
                            // length.
                            tIndex = Math.Min(structAlignNum, DataParse.GetByteAlignNum(fitType));
                            byteAlignIndex = index % tIndex;
                            if (byteAlignIndex != 0)
                            {
                                index += tIndex - byteAlignIndex;
                            }
                            length = DataParse.GetStructLength(fitType);//T类型数据占用的字节数
                        }
                    }
                    else
                    {
                        // An unsupported primitive such as Boolean is logged and counted as 0
                        // bytes.
                        Debug.LogError(" 获取类型的长度错误！！  type.Name:" + type.Name + "  fieldType.Name:" + fitType.Name);
                        length = 0;
                    }
                    // These cases did their alignment above, so tIndex 1 turns the shared step
                    // below into a no-op, since every index is a multiple of 1.
                    tIndex = 1;
                    break;
            }
            //字节对齐逻辑
            tIndex = Math.Min(structAlignNum, tIndex);
            byteAlignIndex = index % tIndex;
            if (byteAlignIndex != 0)
            {
                index += tIndex - byteAlignIndex;
            }
            index += length;

        }
        //字节对齐逻辑 外部结构体的对齐以结构体内部最大的对齐方式来进行
        structAlignNum = Math.Min(structAlignNum, GetByteAlignNum(type));
        byteAlignIndex = index % structAlignNum;
        if (byteAlignIndex != 0)
        {
            index += structAlignNum - byteAlignIndex;
        }

        // 加上 字节对齐 的 长度
        int finalLength = index;

        // Stored only when absent, so adding the same type a second time never throws.
        if (!m_dicStructLength.ContainsKey(type))
            m_dicStructLength.Add(type, finalLength);
        return finalLength;
    }
    #endregion
    /// <summary>
    /// 泛型方式 byte[] 转换为 结构体 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="receiveData"></param>
    /// <returns></returns>
    public static T BytesToStruct<T>(byte[] receiveData) where T : struct
    {
        Type type = typeof(T);
        // Unboxes the parsed object to T.
        return (T)BytesToStruct(receiveData, type);
    }
    /// <summary>
    /// 打包好的 byte[] 数据
    /// </summary>
    public static byte[] ReceiveData(byte[] data, out byte[] msg, int dataLength)
    {
        // Splits data at dataLength: the first dataLength bytes are returned and the rest goes to
        // msg. With 10 bytes and dataLength 4, 4 bytes are returned and 6 go to msg. dataLength
        // must lie between 0 and data.Length, or the allocation or copy throws.
        byte[] structByte = new byte[dataLength];
        byte[] msgByte = new byte[data.Length - dataLength];
        Array.Copy(data, 0, structByte, 0, dataLength);
        Array.Copy(data, dataLength, msgByte, 0, data.Length - dataLength);
        msg = msgByte;
        return structByte;
    }

    /// <summary>
    /// bytes数据中拷贝返回我们需要的数据，并不计数
    /// 只是当成后续剩余数据处理的常规，并不是当解析完header的时候
    /// 将数据移除销毁
    /// </summary>
    /// <param name="data"></param>
    /// <param name="dataLength"></param>
    /// <returns></returns>
    public static byte[] CopyHeadMsgData(byte[] data, int dataLength)
    {
        // Copies the first dataLength bytes and leaves data unchanged, so the caller still holds
        // the full buffer.
        byte[] structByte = new byte[dataLength];
        Array.Copy(data, 0, structByte, 0, dataLength);
        return structByte;
    }

    #region byte数据转化为数据结构类型，并存入List
    public static List<T> BytesToStructList<T>(byte[] mainMsg) where T : struct
    {
        // Splits the buffer into fixed strides of GetStructLength<T>. 25 bytes with an 8-byte
        // struct give 3 items, and the last byte is ignored.
        int structLength = DataParse.GetStructLength<T>();
        List<T> structList = new List<T>();
        // An empty input returns an empty list before any division.
        if (mainMsg.Length == 0)
        {
            return structList;
        }
        // One buffer is reused for every item. Each parse copies values out into the returned
        // struct and into new arrays, so later items do not alter earlier ones.
        byte[] structByte = new byte[structLength];
        for (int i = 0, iLength = mainMsg.Length / structLength; i < iLength; i++)
        {
            Array.Copy(mainMsg, i * structLength, structByte, 0, structLength);
            T mainTemp = DataParse.BytesToStruct<T>(structByte);
            structList.Add(mainTemp);
        }
        return structList;
    }
    #endregion

    #region byte数据类型从数据结构类型List转变过来，并存入byte数组
    public static byte[] StructListToBytes<T>(List<T> structList) where T : struct
    {
        int length = structList.Count;
        // Fixed stride: each item takes exactly GetStructLength<T> bytes in the output.
        // StructToBytes must return at least that many bytes per item or Array.Copy throws, and
        // any extra bytes are dropped.
        int structLength = DataParse.GetStructLength<T>();
        byte[] MainByte = new byte[structLength * length];
        for (int i = 0; i < length; i++)
        {
            Array.Copy(DataParse.StructToBytes(structList[i]), 0, MainByte, structLength * i, structLength);
        }
        return MainByte;
    }
    public static byte[] StructListToBytesEx<T>(List<T> structList) where T : struct
    {
        // Concatenates each item's actual packed bytes instead of using a fixed stride, so items
        // holding variable-length arrays keep their real sizes. The first pass measures and caches
        // the bytes; the second copies them in order.
        List<byte[]> byteCache = new List<byte[]>();
        int allLength = 0;
        for(int i = 0, count = structList.Count;i< count; ++i)
        {
            var item = structList[i];
            var temp = DataParse.StructToBytes(item);
            allLength += temp.Length;
            byteCache.Add(temp);
        }
        byte[] MainByte = new byte[allLength];
        int index = 0;
        for (int i = 0, count = byteCache.Count; i < count; ++i)
        {
            var temp = byteCache[i];
            Array.Copy(temp, 0, MainByte, index, byteCache[i].Length);
            index += temp.Length;
        }
        return MainByte;
    }
    #endregion
    /// <summary>
    /// 通过 MyTypeAttribute 获取数组长度
    /// </summary>
    /// <param name="mi"></param>
    /// <returns></returns>
    private static int GetArrayLengthByAttribute(System.Reflection.MemberInfo mi)
    {
        // Returns the Length of the first attribute whose type is exactly MyTypeAttribute, so a
        // subclass does not match. A member without one gives 0, which the writer and the reader
        // treat as no fixed length.
        Attribute[] attrs = Attribute.GetCustomAttributes(mi);
        int lenth = 0;
        for (int i = 0, iLength = attrs.Length; i < iLength; i++)
        {
            if (attrs[i].GetType() == typeof(MyTypeAttribute))
            {
                lenth = (attrs[i] as MyTypeAttribute).Length;
                break;
            }
        }
        return lenth;

    }
    #region byte[]模块操作
    public static byte[] InitByteArray(byte[] byteArray, int length)
    {
        // The new array must be at least as long as byteArray or Array.Copy throws. Extra
        // positions stay zero: 3 bytes copied into length 8 leave indices 3 to 7 zero.
        byte[] newArray = new byte[length];
        Array.Copy(byteArray, 0, newArray, 0, byteArray.Length);
        return newArray;
    }
    #endregion
    #region 检测字符串是不是为脏字符
    public static bool IsFacesDefined(string Value)
    {
        // True only for text that parses as an int no greater than 60: "42" and "-5" give true,
        // while "61" and "abc" give false.
        int CodeValue = 0;
        if (int.TryParse(Value, out CodeValue))
        {
            if (CodeValue <= 60)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    #endregion
    #region 内存拷贝
    public static void MemCpy(byte[] des, byte[] sou, int start)
    {
        // Copies all of sou into des starting at start. des must have room for sou.Length bytes
        // past start, or the loop throws IndexOutOfRangeException. StructToBytes places every
        // field with this overload.
        for (int i = 0, iLength = sou.Length; i < iLength; i++)
        {
            des[start + i] = sou[i];
        }
    }
    public static void MemCpy(byte[] des, byte[] sou, int start, int length)
    {
        // Copies the first length bytes of sou to des at start, with no bounds check beyond the
        // array indexers themselves.
        for (int i = 0; i < length; i++)
        {
            des[start + i] = sou[i];
        }
    }
    public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
    {
        // Checks both ranges first and copies nothing, without throwing, when either one is too
        // short.
        if (des.Length - start1 < length || sou.Length - start2 < length)
        {
            return;
        }
        for (int i = 0; i < length; i++)
        {
            des[start1 + i] = sou[start2 + i];
        }
    }
    #endregion
    #region 行列转换
    public static void TwoArrayToArray<T>(T[][] sou, T[] des, int m, int n)
    {
        // Flattens rows in row-major order with n as the row width, stopping at the smaller of
        // des.Length and sou.Length × n. With 2 rows of 3 and a 6-byte des, des[4] comes from
        // sou[1][1]. Each row it reaches must hold n elements.
        int length = Math.Min(des.Length, sou.Length * n);
        for (int i = 0; i < length; i++)
        {
            des[i] = sou[i / n][i % n];
        }
    }
    public static T[][] ArrayToTwoArray<T>(T[] sou, int m, int n)
    {
        // Inverse of TwoArrayToArray: builds m rows of n from sou in row-major order, so sou needs
        // at least m × n elements. With n = 3, sou[4] lands in res[1][1].
        T[][] res = new T[m][];
        for (int i = 0; i < m; i++)
        {
            res[i] = new T[n];
            for (int j = 0; j < n; j++)
            {
                res[i][j] = sou[i * n + j];
            }
        }
        return res;
    }
    #endregion
}
