/*
 * Declares an empty class with no fields, methods or data.
 */
using UnityEngine;

public class AudioDefine
{
}
