/*
 * Exercises the game's support code outside its scenes, each test on the fresh world GameTest sets
 * up. DataParse's packing is checked byte for byte against the runtime marshaller through Native,
 * with the Lib structs as fixtures whose Pack settings give known offsets and sizes. Other tests
 * drive TimerManager, Serialization through JsonUtility, the config, local-data and resource
 * managers, the network queue, HTTP signing and heartbeat, and smaller helpers. Tests that need
 * the shipped tables, singletons or the menu call Launch first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Net;
using Spine;
using UnityEngine;
using Xunit;

public class LibraryTests : GameTest
{
    /// <summary>
    /// An int and a short make 6 bytes, padded to 8 under Pack 4 so each element of an array of
    /// them starts aligned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct LibItem { public int m_num; public short m_id; }

    /// <summary>
    /// Under Pack 4: m_flag at 0, m_id at 4, m_lv at 8, m_gold at 12 because a long aligns to at
    /// most 4, m_name at 20, m_vals at 24, m_item at 36 and m_items at 44, ending at 60.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct LibMsg
    {
        public byte m_flag;
        public int m_id;
        public short m_lv;
        public long m_gold;
        /// <summary>
        /// MyType gives DataParse the element count that MarshalAs gives the runtime marshaller;
        /// both carry the same count so the byte comparisons with Native can hold.
        /// </summary>
        [MyType(4), MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] m_name;
        [MyType(3), MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public int[] m_vals;
        public LibItem m_item;
        [MyType(2), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public LibItem[] m_items;
    }

    // The array field keeps the managed copy's own fields aligned (reading a misaligned field by
    // reflection faults on ARM64); DataParse still packs by Pack 1.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LibPack1 { public byte m_a; public int m_b; public short m_c; public byte[] m_tail; }

    /// <summary>
    /// Pack 8 lets each field align to its own size: m_a at 0, m_b at 8, m_c at 16, m_d at 20, 24
    /// bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct LibPack8 { public byte m_a; public long m_b; public short m_c; public int m_d; }

    /// <summary>
    /// The array starts at 4, not 1, because LibItem aligns to 4: m_items fills 4 to 19, m_b sits
    /// at 20 and the size rounds up to 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct LibItems { public byte m_a; [MyType(2), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public LibItem[] m_items; public byte m_b; }

    /// <summary>
    /// The test never passes this struct to Native: 0x0203 gives the jagged rows their shape for
    /// DataParse, and m_rest has no size at all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LibRows { [MyType(0x0203)] public byte[][] m_rows; public int[] m_rest; }

    /// <summary>
    /// bool is the field type DataParse has no packing for, which the last part of the alignment
    /// test relies on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct LibBool { public int m_a; public bool m_b; public int m_c; }

    /// <summary>
    /// CharSet.Unicode makes the native char 2 bytes wide; offsets run 0, 8, 16, 24, 40 and 56,
    /// ending at 62 and padded to 64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
    public struct LibWide
    {
        public byte m_a;
        public ulong m_u;
        public char m_c;
        [MyType(2), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public long[] m_l;
        [MyType(2), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public ulong[] m_ul;
        [MyType(3), MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public char[] m_cs;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct LibInner { public byte m_b; public double m_d; }

    /// <summary>
    /// Pack 4 caps LibInner's alignment at 4, so m_in sits at 4 to 19 though its double would want
    /// 8; m_s is at 20 and the size pads to 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct LibNest { public byte m_a; public LibInner m_in; public short m_s; }

    /// <summary>
    /// m_items has no size attribute, so on reading its length comes from the bytes left after m_a.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct LibTail { public byte m_a; public LibItem[] m_items; }

    /// <summary>
    /// Same simple name as the outer LibItem but two longs, 16 bytes.
    /// </summary>
    public static class Other
    {
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct LibItem { public long m_num; public long m_id; }
    }

    /// <summary>
    /// Serializable so JsonUtility writes its fields; it is the request body in the HTTP test, and
    /// its non-ASCII name checks that the text survives encoding.
    /// </summary>
    [Serializable]
    public class LibPing { public int m_lv; public string m_name; }

    /// <summary>The bytes the runtime's own marshaller lays out for a struct: the native layout.</summary>
    static byte[] Native<T>(T value)
    {
        int size = Marshal.SizeOf<T>();
        IntPtr p = Marshal.AllocHGlobal(size);
        try
        {
            // The buffer is zeroed first because StructureToPtr writes fields, not padding;
            // without it the gaps would hold leftover memory and the comparisons with DataParse's
            // output would fail at random.
            Marshal.Copy(new byte[size], 0, p, size);
            Marshal.StructureToPtr(value, p, false);
            byte[] bytes = new byte[size];
            Marshal.Copy(p, bytes, 0, size);
            return bytes;
        }
        finally { Marshal.FreeHGlobal(p); }
    }

    /// <summary>
    /// m_lv is negative and m_gold needs more than 32 bits, so sign and high bytes must survive the
    /// round trip; callers vary only m_id.
    /// </summary>
    static LibMsg Msg(int id)
    {
        return new LibMsg
        {
            m_flag = 9, m_id = id, m_lv = -3, m_gold = 1L << 40, m_name = new byte[] { 65, 66, 67, 68 },
            m_vals = new[] { 1, 2, 3 }, m_item = new LibItem { m_id = 7, m_num = 700 },
            m_items = new[] { new LibItem { m_id = 1, m_num = 10 }, new LibItem { m_id = 2, m_num = 20 } }
        };
    }

    static NetworkMsgManager NetObject()
    {
        return new GameObject("NetworkMsgManager").AddComponent<NetworkMsgManager>();
    }

    static RequestMsgBase Request(int actionId, int type, object data = null)
    {
        RequestMsgBase req = new RequestMsgBase();
        req.setActionId(actionId);
        req.setType(type);
        req.setData(data);
        return req;
    }

    /// <summary>
    /// Counts literal occurrences of text in everything printed so far; Regex.Escape keeps
    /// characters such as brackets literal.
    /// </summary>
    int Count(string text) { return Regex.Matches(Output, Regex.Escape(text)).Count; }

    [Fact]
    public void DataParsePacksStructsToBytesAndBack()
    {
        LibMsg msg = Msg(1234);
        byte[] bytes = DataParse.StructToBytes(msg);
        // 60 as traced on LibMsg's layout; bytes equal to Native's show DataParse writes the same
        // padding as the runtime.
        Assert.Equal(60, DataParse.GetStructLength<LibMsg>());
        Assert.Equal(Native(msg), bytes);

        LibMsg back = DataParse.BytesToStruct<LibMsg>(bytes);
        Assert.Equal(1234, back.m_id);
        Assert.Equal(-3, back.m_lv);
        Assert.Equal(1L << 40, back.m_gold);
        Assert.Equal(new byte[] { 65, 66, 67, 68 }, back.m_name);
        Assert.Equal(new[] { 1, 2, 3 }, back.m_vals);
        Assert.Equal(700, back.m_item.m_num);
        Assert.Equal(20, back.m_items[1].m_num);

        List<LibMsg> list = new List<LibMsg> { Msg(1), Msg(2) };
        byte[] listBytes = DataParse.StructListToBytes(list);
        // Both list writers must give the same bytes, and reading them back gives the two messages
        // in order.
        Assert.Equal(listBytes, DataParse.StructListToBytesEx(list));
        List<LibMsg> listBack = DataParse.BytesToStructList<LibMsg>(listBytes);
        Assert.Equal(new[] { 1, 2 }, listBack.ConvertAll(m => m.m_id));

        byte[] rest;
        // ReceiveData splits at 8: the first 8 bytes are returned and the other 52 go to rest.
        Assert.Equal(bytes[..8], DataParse.ReceiveData(bytes, out rest, 8));
        Assert.Equal(bytes[8..], rest);
        Assert.Equal(bytes[..5], DataParse.CopyHeadMsgData(bytes, 5));
        // InitByteArray pads with zeros up to the given length; ArrayToTwoArray cuts 6 values into
        // 2 rows of 3, and TwoArrayToArray flattens them back.
        Assert.Equal(new byte[] { 1, 2, 0 }, DataParse.InitByteArray(new byte[] { 1, 2 }, 3));
        int[][] rows = DataParse.ArrayToTwoArray(new[] { 1, 2, 3, 4, 5, 6 }, 2, 3);
        Assert.Equal(new[] { 4, 5, 6 }, rows[1]);
        int[] flat = new int[6];
        DataParse.TwoArrayToArray(rows, flat, 2, 3);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, flat);
    }

    [Fact]
    public void DataParseAlignmentFollowsPackAndReportsBadInput()
    {
        // Pack 1 packs tight, Pack 8 aligns each field to its size: both as the native layout.
        byte[] b1 = DataParse.StructToBytes(new LibPack1 { m_a = 1, m_b = -2, m_c = 3, m_tail = new byte[0] });
        Assert.Equal(7, DataParse.GetStructLength<LibPack1>());
        // Pack 1 leaves no gaps: 1, then -2 as four little-endian bytes FE FF FF FF, then 3 as 03
        // 00; the empty m_tail adds nothing, so 7 bytes.
        Assert.Equal(new byte[] { 1, 0xFE, 0xFF, 0xFF, 0xFF, 3, 0 }, b1);
        Assert.Equal(3, DataParse.BytesToStruct<LibPack1>(b1).m_c);
        LibPack8 p8 = new LibPack8 { m_a = 1, m_b = long.MinValue, m_c = 3, m_d = 4 };
        // Offsets 0, 8, 16 and 20, as traced on LibPack8.
        Assert.Equal(24, DataParse.GetStructLength<LibPack8>());
        Assert.Equal(Native(p8), DataParse.StructToBytes(p8));
        Assert.Equal(4, DataParse.BytesToStruct<LibPack8>(Native(p8)).m_d);
        // A struct array at an unaligned offset is aligned when measured too, as the writer aligns it.
        LibItems li = new LibItems { m_a = 1, m_items = new[] { new LibItem { m_id = 2, m_num = 3 }, new LibItem() }, m_b = 4 };
        Assert.Equal(Native(li), DataParse.StructToBytes(li));
        Assert.Equal(24, DataParse.GetStructLength<LibItems>());

        // A byte[][] sized 0x0203 is 2 rows of 3; an unsized last int[] takes the whole ints left.
        LibRows r = new LibRows { m_rows = new[] { new byte[] { 1, 2, 3 }, new byte[] { 4, 5, 6 } }, m_rest = new[] { 7, 8 } };
        byte[] rb = DataParse.StructToBytes(r);
        // 6 row bytes plus two 4-byte ints.
        Assert.Equal(14, rb.Length);
        // The reader is fed 16 bytes, 2 more than written: 10 are left after the 6 row bytes, and
        // 10 / 4 gives 2 whole ints, so m_rest comes back as 7, 8 and the extra 2 bytes are
        // ignored.
        LibRows rBack = DataParse.BytesToStruct<LibRows>(DataParse.InitByteArray(rb, 16));
        Assert.Equal(new byte[] { 4, 5, 6 }, rBack.m_rows[1]);
        Assert.Equal(new[] { 7, 8 }, rBack.m_rest);

        // An unsupported primitive: the writer skips it with an error, the reader gives up.
        byte[] bb = DataParse.StructToBytes(new LibBool { m_a = 1, m_b = true, m_c = 2 });
        // 4 + 4: the bool is dropped with a logged packing error, and those bytes can't be read
        // back, so BytesToStruct gives null.
        Assert.Equal(8, bb.Length);
        Assert.Contains("打包错误", Output);
        Assert.Null(DataParse.BytesToStruct(bb, typeof(LibBool)));
        Assert.Contains("DataParse解析包的时候错误", Output);

        // Too few bytes throw after logging the sizes; too long a fixed field throws.
        Assert.ThrowsAny<Exception>(() => DataParse.BytesToStruct<LibPack8>(new byte[10]));
        // 10 bytes against a 24-byte struct: the sizes are logged before the throw, so the message
        // is in the output though the call failed.
        Assert.Contains("数据长度不一致", Output);
        LibMsg msg = Msg(1);
        msg.m_name = new byte[5];
        // m_name is declared as 4 bytes; a 5-byte array throws instead of being cut to 4.
        Assert.Throws<IndexOutOfRangeException>(() => DataParse.StructToBytes(msg));

        byte[] des = new byte[2];
        // A 3-byte copy into a 2-byte destination leaves it untouched, all zeros, rather than
        // writing the part that fits.
        DataParse.MemCpy(des, new byte[] { 1, 2, 3 }, 0, 0, 3);
        Assert.Equal(new byte[2], des);
    }

    [Fact]
    public void DataParseWritesEveryFieldTypeItReadsAndMeasures()
    {
        // char, ulong and long/ulong/char arrays: written, measured and read as the native layout
        LibWide w = new LibWide { m_a = 1, m_u = ulong.MaxValue - 1, m_c = 'Z', m_l = new[] { -5L, 6L }, m_ul = new ulong[] { 7, 8 }, m_cs = new[] { 'a', 'b', 'c' } };
        // 64 bytes as traced on LibWide; char fields compare as 2-byte units because of
        // CharSet.Unicode.
        Assert.Equal(Native(w), DataParse.StructToBytes(w));
        Assert.Equal(64, DataParse.GetStructLength<LibWide>());
        LibWide wBack = DataParse.BytesToStruct<LibWide>(Native(w));
        Assert.Equal(ulong.MaxValue - 1, wBack.m_u);
        Assert.Equal('Z', wBack.m_c);
        Assert.Equal(new[] { -5L, 6L }, wBack.m_l);
        Assert.Equal(new ulong[] { 7, 8 }, wBack.m_ul);
        Assert.Equal("abc", new string(wBack.m_cs));

        // a nested struct aligns on its widest field
        LibNest n = new LibNest { m_a = 1, m_in = new LibInner { m_b = 2, m_d = 0.5 }, m_s = 3 };
        // 24 bytes as traced on LibNest, with m_in at 4.
        Assert.Equal(Native(n), DataParse.StructToBytes(n));
        Assert.Equal(24, DataParse.GetStructLength<LibNest>());
        Assert.Equal(0.5, DataParse.BytesToStruct<LibNest>(Native(n)).m_in.m_d);

        // an unsized struct array reads back what was written; a null unsized byte[] writes nothing
        LibTail t = new LibTail { m_a = 1, m_items = new[] { new LibItem { m_num = 10 }, new LibItem { m_num = 20 } } };
        LibTail tBack = DataParse.BytesToStruct<LibTail>(DataParse.StructToBytes(t));
        Assert.Equal(new[] { 10, 20 }, Array.ConvertAll(tBack.m_items, i => i.m_num));
        // 1 + 4 + 2 from the fixed fields; the null tail adds no bytes and doesn't throw.
        Assert.Equal(7, DataParse.StructToBytes(new LibPack1 { m_a = 1, m_tail = null }).Length);

        // types of the same simple name keep their own lengths
        Assert.Equal(8, DataParse.GetStructLength<LibItem>());
        Assert.Equal(16, DataParse.GetStructLength<Other.LibItem>());
    }

    [Fact]
    public void TimerManagerRunsItsTimeTaskOnceWhenItsTimeIsPast()
    {
        int runs = 0;
        object[] args = null;
        TimeTask task = new TimeTask();
        task.Action = () => runs++;
        // A trigger time of -1 is already past, so once started the first Update fires; the last
        // two constructor arguments come back through onTimerOver.
        TimerManager timer = new TimerManager(-1, true, "box", 3);
        timer.OnFinished = task.DoAction;
        timer.onTimerOver = a => args = a;
        timer.Start();
        Assert.False(timer.IsTimeFinished());
        timer.Update();
        // The second Update doesn't fire again: runs stays 1 until Restart, after which one Update
        // fires once more.
        timer.Update();
        Assert.Equal(1, runs);
        Assert.Equal(new object[] { "box", 3 }, args);
        Assert.True(timer.IsTimeFinished());
        timer.Restart();
        timer.Update();
        Assert.Equal(2, runs);
    }

    [Fact]
    public void TimerManagerCountsDownAndUp()
    {
        int runs = 0;
        TimerManager down = new TimerManager(-1);
        down.OnFinished = () => runs++;
        // Without Start, the -1 trigger time doesn't fire on this Update.
        down.Update();
        Assert.Equal(0, runs);
        down.ResetTriggerTime(100);
        down.Update();
        Assert.Equal(0, runs);
        // The range allows for time passing between ResetTriggerTime and the read.
        Assert.InRange(down.GetElapsedTime(), 99, 100);
        down.Stop();
        Assert.Equal(0, down.GetElapsedTime());
        // After Stop, resetting to -1 lets the next Update fire, unlike the first Update on this
        // timer.
        down.ResetTriggerTime(-1);
        down.Update();
        Assert.Equal(1, runs);

        // With false as the second argument, GetElapsedTime already reads 30 to 31 before Start;
        // after ResetTriggerTime(-5) one Update fires and it reads -5 to -4.
        TimerManager up = new TimerManager(30, false);
        up.OnFinished = () => runs++;
        Assert.InRange(up.GetElapsedTime(), 30, 31);
        up.Start();
        up.ResetTriggerTime(-5);
        up.Update();
        Assert.Equal(1, runs);
        Assert.InRange(up.GetElapsedTime(), -5, -4);
    }

    [Fact]
    public void SerializationCarriesListsAndDictionariesThroughJsonUtility()
    {
        string json = JsonUtility.ToJson(new Serialization<int>(new List<int> { 3, 1, 2 }));
        Assert.Equal(new[] { 3, 1, 2 }, JsonUtility.FromJson<Serialization<int>>(json).ToList());

        Dictionary<string, int> dict = new Dictionary<string, int> { { "gun", 2 }, { "view", 5 } };
        json = JsonUtility.ToJson(new Serialization<string, int>(dict));
        // The dictionary is written as parallel keys and values arrays, a shape JsonUtility can
        // write.
        Assert.Equal("{\"keys\":[\"gun\",\"view\"],\"values\":[2,5]}", json);
        Assert.Equal(dict, JsonUtility.FromJson<Serialization<string, int>>(json).ToDictionary());
    }

    [Fact]
    public void SerializationDropsUnpairedEntriesAndRefusesDuplicateKeys()
    {
        Serialization<int, string> s = JsonUtility.FromJson<Serialization<int, string>>("{\"keys\":[1,2,3],\"values\":[\"a\",\"b\"]}");
        // Three keys but two values: the third key has no partner and is dropped.
        Assert.Equal(new Dictionary<int, string> { { 1, "a" }, { 2, "b" } }, s.ToDictionary());
        // The duplicate key 1 makes FromJson itself throw, so the dictionary is built while
        // deserialising, not on ToDictionary.
        Assert.Throws<ArgumentException>(() => JsonUtility.FromJson<Serialization<int, string>>("{\"keys\":[1,1],\"values\":[\"a\",\"b\"]}"));
    }

    [Fact]
    public void ConfigDataManagerMapsKeysAndLoadsTheShippedTables()
    {
        // Before Launch, getJsonFile gives null even for a key it maps afterwards.
        Assert.Null(ConfigDataManager.Instance.getJsonFile("Craft"));
        Launch();
        ConfigDataManager config = ConfigDataManager.Instance;
        Assert.Equal("Materials", config.getJsonFile("Materials"));
        // Shop has no entry, so it maps to null rather than to its own name.
        Assert.Null(config.getJsonFile("Shop"));
        List<CraftDataDefine> craft = config.LoadJson<CraftDataDefine>(config.getJsonFile("Craft"));
        Assert.Equal(2, craft.Count);
        Assert.Equal(1002, craft[1].Item_ID);
        Assert.Equal(0.8, craft[1].Zoom);
        Assert.Equal(60, config.LoadJson<MaterialsDataDefine>("Materials")[0].Obtain_Weight);
        Assert.Equal(2, config.LoadJson<AdventurersTalks>("AdventurersTalks").Count);
        Assert.Equal(4002, config.LoadJson<QuestAreaDefine>("QuestArea")[1].Item_ID);
    }

    [Fact]
    public void LocalDataManagerKeepsValuesByType()
    {
        LocalDataManager data = LocalDataManager.Instance;
        Assert.Equal("none", data.getStringValue("name", "none"));
        Assert.True(data.getBoolValue("music", true));
        data.setStringValue("name", "ball");
        data.setIntValue("level", 12);
        data.setFloatValue("volume", 0.5f);
        data.setBoolValue("music", false);
        data.setBoolValue("shake", true);
        Assert.Equal("ball", data.getStringValue("name", ""));
        Assert.Equal(12, data.getIntValue("level", 0));
        Assert.Equal(0.5f, data.getFloatValue("volume", 1f));
        Assert.False(data.getBoolValue("music", true));
        // Bools are kept as PlayerPrefs ints, true as 1; on reading, another int such as 2 gives
        // false.
        Assert.Equal(1, PlayerPrefs.GetInt("shake"));
        PlayerPrefs.SetInt("shake", 2);
        Assert.False(data.getBoolValue("shake", true));
    }

    [Fact]
    public void LoadResManagerCompletesAtLaunch()
    {
        // Nothing is loaded until the game starts; Launch runs the loading to completion within
        // its 1.5 seconds.
        Assert.False(LoadResManager.Instance.m_bComplete);
        Launch();
        Assert.True(LoadResManager.Instance.m_bLoadRes);
        Assert.True(LoadResManager.Instance.m_bComplete);
        Assert.DoesNotContain("LoadAssetData missing", Output);
    }

    [Fact]
    public void NetworkRequestIsPostedSignedAndItsAnswerReachesTheHandler()
    {
        GameServer.LoopbackServer server = new GameServer.LoopbackServer();
        string saved = HttpUrlConst.Web_Urls[2001];
        // Web_Urls is static and shared by every test, so the address for action 2001 is pointed
        // at the loopback server here and put back in the finally block.
        HttpUrlConst.Web_Urls[2001] = server.Start() + "client/request";
        try
        {
            NetworkMsgManager net = NetObject();
            object answer = null;
            net.RegParseFun(m => answer = m.getData(), 2001);
            net.sendMsg(Request(2001, RequestType.HTTP, new LibPing { m_lv = 7, m_name = "球" }));
            // The answer arrives asynchronously, so frames are stepped with a real 10 ms sleep
            // each, giving up after 500 tries.
            for (int i = 0; i < 500 && answer == null; i++)
            {
                FrameLoop.Step(1f / 30f);
                Thread.Sleep(10);
            }
            // The handler gets the JSON text of LibPing, the same text the server received as the
            // request's data.
            Assert.Equal("{\"m_lv\":7,\"m_name\":\"球\"}", answer);
            GameServer.ReceivedRequest req = Assert.Single(server.Requests);
            Assert.Equal("POST", req.Method);
            Assert.Equal("/client/request", req.Path);
            Assert.StartsWith("application/json", req.ContentType);
            Assert.Equal(2001, req.ActionId);
            Assert.Equal(answer, req.Data);
            // The sign is the lowercase hex MD5 of the data's UTF-8 bytes with the sign key
            // appended.
            string md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(req.Data + "YOUR_SIGN_KEY"))).ToLowerInvariant();
            Assert.Equal(md5, req.Sign);
        }
        finally
        {
            HttpUrlConst.Web_Urls[2001] = saved;
            server.Stop();
        }
    }

    [Fact]
    public void NetworkQueueSendsNineteenAFrameDropsFailuresAndDispatchesByActionId()
    {
        NetworkMsgManager net = NetObject();
        // Action ids without an address fail to send; a socket request waits for a socket.
        net.sendMsg(Request(9100, 0));
        for (int i = 0; i < 25; i++)
            net.sendMsg(Request(9000 + i, RequestType.HTTP));
        for (int i = 0; i < 3 && Count("ParseRequest error") == 0; i++)
            FrameLoop.Step(0.01f);
        // The first batch fails 19 requests, ids 9000 to 9018; the loop above steps until it
        // appears, at most 3 frames.
        Assert.Equal(19, Count("ParseRequest error"));
        Assert.Contains("ParseRequest error9018", Output);
        FrameLoop.Step(0.01f);
        Assert.Equal(19, Count("ParseRequest error"));
        // The frame after a batch sends nothing; the one after that fails the remaining 6, making
        // 25.
        FrameLoop.Step(0.01f);
        Assert.Equal(25, Count("ParseRequest error"));
        Run(1f);
        // Failed requests aren't retried: after another second the count is still 25, and the
        // socket request 9100 has logged no error.
        Assert.Equal(25, Count("ParseRequest error"));
        Assert.DoesNotContain("error9100", Output);

        List<string> got = new List<string>();
        net.RegParseFun(m => got.Add("old"), 4001);
        net.RegParseFun(m => got.Add("new"), 4001);
        net.RegParseFun(m => got.Add("110"), 110);
        foreach (int id in new[] { 4001, 110, 4002 })
            NetManager.Instance.DispatchHttpProto(id, "{}");
        FrameLoop.Step(0.01f);
        // Registering 4001 twice keeps only the later handler; 4002 has no handler and is ignored,
        // and the handler for 110 isn't reached through DispatchHttpProto.
        Assert.Equal(new[] { "new" }, got);
        net.DetachParseFun(4001);
        NetManager.Instance.DispatchHttpProto(4001, "{}");
        FrameLoop.Step(0.01f);
        // After DetachParseFun, 4001 reaches no handler.
        Assert.Single(got);
    }

    [Fact]
    public void NetworkMsgManagerBeatsInSceneOneAndReconnectsOnceOutOfLives()
    {
        NetworkMsgManager net = NetObject();
        Run(5.5f);
        // No heartbeat is counted in scene 0 over 5.5 seconds.
        Assert.Equal(0, net.m_HeartCount);
        net.m_sceneInd = 1;
        Run(4f);
        // In scene 1 the count grows by one a second, 4 in 4 seconds, while m_HeartSendIndex reads
        // 2.
        Assert.Equal(4, net.m_HeartCount);
        Assert.Equal(2, net.m_HeartSendIndex);
        Assert.False(net.m_IsReconnect);

        // With no lives left, a reconnect starts within a second.
        net.m_LiftNum = 0;
        Run(1f);
        Assert.True(net.m_IsReconnect);
        Run(10f);
        Assert.Equal(10, net.m_ReconnectTime);
        Assert.False(NetManager.Instance.m_isBackLogin);
        Run(15f);
        Assert.Equal(20, net.m_ReconnectTime);
        // m_ReconnectTime is 10 after 10 more seconds and 20 after 15 more; by then the back-login
        // flag is set, which it wasn't at 10.
        Assert.True(NetManager.Instance.m_isBackLogin);

        net.Reset();
        // Reset clears that flag and gives back 5 lives.
        Assert.False(NetManager.Instance.m_isBackLogin);
        Assert.Equal(5, net.m_LiftNum);
        net.m_isLogout = true;
        net.m_LiftNum = 0;
        Run(2f);
        // While logged out, running out of lives starts no reconnect.
        Assert.False(net.m_IsReconnect);
        net.m_isLogout = false;
        net.m_sceneInd = 0;
        net.ReConnect();
        // In scene 0 a direct ReConnect call doesn't set m_IsReconnect either.
        Assert.False(net.m_IsReconnect);
    }

    [Fact]
    public void TreasureInstanceHooksDressupAndControlSingletonsWork()
    {
        PlayerTreasure treasure = new PlayerTreasure(1, 100, 20);
        treasure.ChangeDeltaGold(-30);
        // The total is gold plus delta: 100 + 20 - 30 = 90.
        Assert.Equal(90, treasure.totalGold);
        treasure.SetGold(200);
        // SetGold keeps the delta of -10: 200 - 10 = 190.
        Assert.Equal(190, treasure.totalGold);
        treasure.AddGoldByTotal(150);
        // AddGoldByTotal keeps gold at 200 and sets the delta to reach the total: 150 - 200 = -50.
        Assert.Equal(-50, treasure.GetDeltaGold());
        Assert.Equal(150, treasure.totalGold);

        Type handler = typeof(Engine.InstanceHandler);
        // Both methods are private statics, so they are invoked by reflection.
        MethodInfo make = handler.GetMethod("InstantiatePrefab", BindingFlags.Static | BindingFlags.NonPublic);
        MethodInfo kill = handler.GetMethod("DestroyInstance", BindingFlags.Static | BindingFlags.NonPublic);
        GameObject prefab = new GameObject("trap");
        GameObject copy = (GameObject)make.Invoke(null, new object[] { prefab, new Vector3(1, 2, 3), Quaternion.identity });
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
        GameObject pooled = new GameObject("pooled");
        GameObject killed = null;
        // With delegates set, creation comes from the delegate and destruction is handed to it, so
        // the copy outlives the frame step.
        Engine.InstanceHandler.InstantiateDelegates = (p, pos, rot) => pooled;
        Engine.InstanceHandler.DestroyDelegates = g => killed = g;
        try
        {
            Assert.Same(pooled, make.Invoke(null, new object[] { prefab, Vector3.zero, Quaternion.identity }));
            kill.Invoke(null, new object[] { copy });
            FrameLoop.Step(0.01f);
            Assert.Same(copy, killed);
            Assert.True(copy != null);
        }
        finally
        {
            // The delegates are static, so they're cleared even if an assert fails, and later code
            // sees the default path.
            Engine.InstanceHandler.InstantiateDelegates = null;
            Engine.InstanceHandler.DestroyDelegates = null;
        }
        kill.Invoke(null, new object[] { copy });
        FrameLoop.Step(0.01f);
        // Without a delegate the copy is destroyed at the frame step and compares equal to null
        // through Unity's ==.
        Assert.True(copy == null);

        Slot slot = new Slot();
        RegionAttachment hat = new RegionAttachment("hat") { Width = 32, Height = 16, X = 4, Y = 5, Rotation = 90 };
        slot.Attachment = hat;
        Texture2D texture = new Texture2D(64, 128) { name = "hat_red" };
        // A null texture gives null and leaves the slot's attachment as it was.
        Assert.Null(SkeletonAnimationDressup.CreateRegionAttachmentByTexture(slot, null));
        Assert.Same(hat, slot.Attachment);
        Material m = SkeletonAnimationDressup.CreateRegionAttachmentByTexture(slot, texture);
        RegionAttachment dressed = (RegionAttachment)slot.Attachment;
        Assert.NotSame(hat, dressed);
        // The new attachment keeps the old one's name, size, offset and rotation, maps the whole
        // texture, and is backed by an AtlasRegion whose page carries the texture's size and name
        // and the returned material.
        Assert.Equal(("hat", 32f, 16f, 4f, 5f, 90f), (dressed.Name, dressed.Width, dressed.Height, dressed.X, dressed.Y, dressed.Rotation));
        Assert.Equal(new float[] { 0, 1, 1, 0 }, dressed.UVs);
        Assert.Same(texture, m.mainTexture);
        AtlasRegion region = (AtlasRegion)dressed.RendererObject;
        Assert.Equal((64, 128, "hat_red"), (region.width, region.height, region.page.name));
        Assert.Same(m, region.page.rendererObject);

        Launch();
        EventControl events = EventControl.Instance;
        Assert.True(events.m_isInit);
        // EventControl.Instance and ControlsBase<EventControl>.Instance are one object, already
        // initialised by Launch.
        Assert.Same(events, ControlsBase<EventControl>.Instance);
        EventControl.Depose();
        // After Depose a new, uninitialised instance is made on the next access and then kept.
        Assert.NotSame(events, EventControl.Instance);
        Assert.False(EventControl.Instance.m_isInit);
        Assert.Same(EventControl.Instance, EventControl.Instance);
    }

    [Fact]
    public void EventsMgrCallsAttachedHandlersUntilTheyDetach()
    {
        Launch();
        PublicView bar = Menu.m_PublicView;
        Game.AddDiamonds(50);
        // The diamond bar follows AddDiamonds while its object exists.
        Assert.Equal("50", bar.m_diamondTxt.text);
        UnityEngine.Object.Destroy(bar.gameObject);
        Run(0.1f);
        Game.AddDiamonds(10);
        // Once its object is destroyed and a frame has passed, the bar no longer updates: its
        // handler is no longer called.
        Assert.Equal("50", bar.m_diamondTxt.text);
    }
}
