using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Game convert.
/// 游戏转换.
/// </summary>
[System.Serializable]
public class CGameConvert
{
    #region public_var

    /// <summary>
    /// This separator is used both when writing and when parsing vectors, quaternions and colours.
    /// Changing it changes the stored format on both sides.
    /// </summary>
    static string SEP_STR = ",";                                                // 分隔符 // Separator
    static char[] SEP_CHAR = {SEP_STR[0]};                                      // 分隔符 // Separator

    #endregion

    #region game_convert_fun

    // < Function: 字符串转化 int >
    // < Function: StringToInt >
    // < Return: 转化 int 的值 >
    // < Return: Convert int >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="int"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="int"> Default value for conversion failure </param >
    public static int StringToInt(string tempString, int defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        int i;
        try
        {
            int numLength = 10;
            // Only a lowercase "0x" prefix selects base 16, and Convert accepts that prefix in
            // base 16. For example, "0x1F" gives 31, and "0xFFFFFFFF" gives -1 as two's
            // complement.
            if (tempString.TrimStart().StartsWith("0x")) numLength = 16;
            i = Convert.ToInt32(tempString, numLength);
        }
        catch (Exception e) {
            // On any parse failure the error is logged and the default is returned instead of
            // throwing.
            Debug.LogError(e.Message);
            Debug.LogError("Can not convert string:" + tempString + " to int.");
            i = defaultValue;
        }
        return i;
    }

    // < Function: 字符串转化 int 数组 >
    // < Function: StringToIntArray >
    // < Return: 转化 int 数组 >
    // < Return: Convert int array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="int"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="int"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static int[] StringToIntArray(string tempString, int defaultValue, char separator)
    {
        int[] value = null;
        // tempString must not be null. Split always yields at least one entry, so "" gives
        // [default]. For example, "1,,3" with default 0 gives [1,0,3].
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = new int[stringArray.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = StringToInt(stringArray[i], defaultValue);
            }
        }

        return value;
    }

    // < Function: 字符串转化 unsigned int >
    // < Function: StringToUInt >
    // < Return: 转化 unsigned int 的值 >
    // < Return: Convert unsigned int >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="uint"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="uint"> Default value for conversion failure </param >
    public static uint StringToUInt(string tempString, uint defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        uint i;
        try
        {
            int numLength = 10;
            if (tempString.TrimStart().StartsWith("0x")) numLength = 16;
            // In base 16, "0xFFFFFFFF" gives 4294967295. Negative decimal text overflows and
            // returns the default.
            i = Convert.ToUInt32(tempString, numLength);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            i = defaultValue;
        }
        return i;
    }

    // < Function: 字符串转化 unsigned int 数组 >
    // < Function: StringToUIntArray >
    // < Return: 转化 unsigned int 数组 >
    // < Return: Convert unsigned int array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="uint"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="uint"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static uint[] StringToUIntArray(string tempString, uint defaultValue, char separator)
    {
        uint[] value = null;
        // Entries are not trimmed. An entry that fails to parse, including an empty one, becomes
        // defaultValue on its own.
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = new uint[stringArray.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = StringToUInt(stringArray[i], defaultValue);
            }
        }

        return value;
    }

    // < Function: 字符串转化 long >
    // < Function: StringToInt64 >
    // < Return: 转化 long 的值 >
    // < Return: Convert long >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="long"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="long"> Default value for conversion failure </param >
    public static long StringToInt64(string tempString, long defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        long i;
        try
        {
            int numLength = 10;
            if (tempString.TrimStart().StartsWith("0x")) numLength = 16;
            // This uses the same base rule as StringToInt, so "0xFF" gives 255.
            i = Convert.ToInt64(tempString, numLength);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            i = defaultValue;
        }
        return i;
    }

    // < Function: 字符串转化 long 数组 >
    // < Function: StringToInt64Array >
    // < Return: 转化 long 数组 >
    // < Return: Convert long array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="long"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="long"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static long[] StringToInt64Array(string tempString, long defaultValue, char separator)
    {
        long[] value = null;
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = new long[stringArray.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = StringToInt64(stringArray[i], defaultValue);
            }
        }

        return value;
    }

    // < Function: 字符串转化 float >
    // < Function: StringToFloat >
    // < Return: 转化 float 的值 >
    // < Return: Convert float >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="float"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="float"> Default value for conversion failure </param >
    public static float StringToFloat(string tempString, float defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        float f;
        try
        {
            // The decimal separator is always a dot, whatever the machine's culture.
            f = Convert.ToSingle(tempString, CultureInfo.InvariantCulture);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            f = defaultValue;
        }
        return f;        
    }

    // < Function: 字符串转化 float 数组 >
    // < Function: StringToFloatArray >
    // < Return: 转化 float 数组 >
    // < Return: Convert float array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="float"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="float"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static float[] StringToFloatArray(string tempString, float defaultValue, char separator)
    {
        float[] value = null;
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = new float[stringArray.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = StringToFloat(stringArray[i], defaultValue);
            }
        }

        return value;        
    }

    // < Function: 字符串转化 double >
    // < Function: StringToDouble >
    // < Return: 转化 double 的值 >
    // < Return: Convert double >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="double"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="double"> Default value for conversion failure </param >
    public static double StringToDouble(string tempString, double defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        double f;
        try
        {
            // The decimal separator is always a dot, like StringToFloat.
            f = Convert.ToDouble(tempString, CultureInfo.InvariantCulture);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            f = defaultValue;
        }
        return f;
    }

    // < Function: 字符串转化 double 数组 >
    // < Function: StringToDoubleArray >
    // < Return: 转化 double 数组 >
    // < Return: Convert double array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="double"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="double"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static double[] StringToDoubleArray(string tempString, double defaultValue, char separator)
    {
        double[] value = null;
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = new double[stringArray.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = StringToDouble(stringArray[i], defaultValue);
            }
        }

        return value;
    }

    // < Function: 字符串转化 string >
    // < Function: StringToString >
    // < Return: 转化 string 的值 >
    // < Return: Convert string >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="string"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="string"> Default value for conversion failure </param >
	public static string StringToString(string tempString, string defaultValue)
    {
        // Whitespace-only text counts as a value and is returned unchanged.
        return string.IsNullOrEmpty(tempString) ? defaultValue : tempString;        
    }
    
    // < Function: 字符串转化 string 数组 >
    // < Function: StringToStringArray >
    // < Return: 转化 string 数组 >
    // < Return: Convert string array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="string"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="string"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static string[] StringToStringArray(string tempString, string defaultValue, char separator)
    {
        string[] value = null;
        // The entries are returned untrimmed, so "a, b" gives "a" and " b".
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = stringArray;
        }

        return value;
    }

    // < Function: 字符串转化 bool >
    // < Function: StringToBool >
    // < Return: 转化 bool 的值 >
    // < Return: Convert bool >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="bool"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="bool"> Default value for conversion failure </param >
	public static bool StringToBool(string tempString, bool defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        bool f;
        try
        {
            // Only "true" and "false" are accepted, in any case and with surrounding whitespace.
            // "1" and "0" return the default.
            f = Convert.ToBoolean(tempString);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            f = defaultValue;
        }
        return f;
    }
    
    // < Function: 字符串转化 bool 数组 >
    // < Function: StringToBoolArray >
    // < Return: 转化 bool 数组 >
    // < Return: Convert bool array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="bool"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="bool"> Default value for conversion failure </param >
    // < Param name="separator" type="char"> 分隔符 </param >
    // < Param name="separator" type="char"> Separator </param >
    public static bool[] StringToBoolArray(string tempString, bool defaultValue, char separator)
    {
        bool[] value = null;
        string[] stringArray = tempString.Split(separator);
        if (stringArray.Length > 0)
        {
            value = new bool[stringArray.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = StringToBool(stringArray[i], defaultValue);
            }
        }

        return value;        
    }
    
    // < Function: 字符串转化 Vector3 数组 >
    // < Function: StringToVector3 >
    // < Return: 转化 Vector3 数组 >
    // < Return: Convert Vector3 array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="Vector3"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="Vector3"> Default value for conversion failure </param >
    public static Vector3 StringToVector3(string tempString, Vector3 defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        Vector3 result;
        try
        {
            string[] sArray = tempString.Split(SEP_CHAR);
            // This expects exactly three comma-separated floats, such as "1,2.5,0". Any other
            // count returns the default without logging.
            if (sArray.Length != 3)
            {
                return defaultValue;
            }
            
            result = new Vector3();
            result.x = Convert.ToSingle(sArray[0], CultureInfo.InvariantCulture);
            result.y = Convert.ToSingle(sArray[1], CultureInfo.InvariantCulture);
            result.z = Convert.ToSingle(sArray[2], CultureInfo.InvariantCulture);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            result = defaultValue;
        }

        return result;
    }
    
    // < Function: 字符串转化 Quaternion 数组 >
    // < Function: StringToQuaternion >
    // < Return: 转化 Quaternion 数组 >
    // < Return: Convert Quaternion array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="Quaternion"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="Quaternion"> Default value for conversion failure </param >
    public static Quaternion StringToQuaternion(string tempString, Quaternion defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        Quaternion result;
        try
        {           
            string[] sArray = tempString.Split(SEP_CHAR);
            // The order is x,y,z,w, matching QuaternionToString. The values are stored as given,
            // with no normalisation.
            if (sArray.Length != 4)
            {
                return defaultValue;
            }
            
            result = new Quaternion();
            result.x = Convert.ToSingle(sArray[0], CultureInfo.InvariantCulture);
            result.y = Convert.ToSingle(sArray[1], CultureInfo.InvariantCulture);
            result.z = Convert.ToSingle(sArray[2], CultureInfo.InvariantCulture);
            result.w = Convert.ToSingle(sArray[3], CultureInfo.InvariantCulture);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            result = defaultValue;
        }

        return result;
    }
    
    // < Function: 字符串转化 Color 数组 >
    // < Function: StringToColor >
    // < Return: 转化 Color 数组 >
    // < Return: Convert Color array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="Color"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="Color"> Default value for conversion failure </param >
    public static Color StringToColor(string tempString, Color defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        Color result;
        try
        {
            // Starting from black fills any missing components: "1,0" gives (1,0,0,1), with blue
            // taken as 0 and alpha as 1.
            result = Color.black;
            
            string[] sArray = tempString.Split(SEP_CHAR);
            // One to four components map in order to r, g, b, a through the Color indexer.
            if (sArray.Length > 0 && sArray.Length <= 4)
            {
                for (int i = 0; i < sArray.Length; i++)
                {
                    result[i] = Convert.ToSingle(sArray[i], CultureInfo.InvariantCulture);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            result = defaultValue;
        }

        return result;
    }
    
    // < Function: 字符串转化 Color 数组 >
    // < Function: StringToColorByte >
    // < Return: 转化 Color 数组 >
    // < Return: Convert Color array >
    // < Param name="tempString" type="string"> 字符串 </param >
    // < Param name="tempString" type="string"> Strings </param >
    // < Param name="defaultValue" type="Color"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="Color"> Default value for conversion failure </param >
    public static Color StringToColorByte(string tempString, Color defaultValue)
    {
        if (string.IsNullOrEmpty(tempString))
        {
            return defaultValue;
        }
        
        Color result;
        try
        {
            result = Color.black;
            
            string[] sArray = tempString.Split(SEP_CHAR);
            if (sArray.Length > 0 && sArray.Length <= 4)
            {
                byte b = 0;
                for (int i = 0; i < sArray.Length; i++)
                {
                    // Each entry must be a decimal from 0 to 255, or the whole colour falls back
                    // to the default. For example, "255,128,0" gives about (1, 0.502, 0, 1).
                    b = Convert.ToByte(sArray[i]);
                    result[i] = b / 255f;
                }
            }
            else
            {
                return defaultValue;
            }
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            result = defaultValue;
        }

        return result;
    }
    #endregion

    // < Function: 转化 int 数据为字符串 >
    // < Function: IntToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="int"> int 数据 </param >
    // < Param name="val" type="int"> int data </param >
    public static string IntToString(int val)
    {
        return Convert.ToString(val);
    }

    // < Function: 转化 int 数据为字符串 >
    // < Function: IntToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="int"> int 数据 </param >
    // < Param name="val" type="int"> int data </param >
    // < Param name="defaultValue" type="string"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="string"> Default value for conversion failure </param >
    public static string IntToString(int val, string defaultValue)
    {
        string s = null;
        try
        {
            s = Convert.ToString(val);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            s = defaultValue;
        }
        return s;
    }

    // < Function: 转化 unsigned int 数据为字符串 >
    // < Function: UIntToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="uint"> unsigned int 数据 </param >
    // < Param name="val" type="uint"> unsigned int data </param >
    public static string UIntToString(uint val)
    {
        return Convert.ToString(val);
    }

    // < Function: 转化 unsigned int 数据为字符串 >
    // < Function: UIntToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="uint"> unsigned int 数据 </param >
    // < Param name="val" type="uint"> unsigned int data </param >
    // < Param name="defaultValue" type="string"> 转化失败的默认值 </param >
    // < Param name="defaultValue" type="string"> Default value for conversion failure </param >
    public static string UIntToString(uint val, string defaultValue)
    {
        string s = null;
        try
        {
            s = Convert.ToString(val);
        }
        catch (Exception e) {
            Debug.LogError(e.Message);
            s = defaultValue;
        }
        return s;       
    }

    // < Function: 转化 Int16 数据为字符串 >
    // < Function: Int16ToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="short"> Int16 数据 </param >
    // < Param name="val" type="short"> Int16 data </param >
    public static string Int16ToString(short val)
    {
        return Convert.ToString(val);
    }

    // < Function: 转化 UInt16 数据为字符串 >
    // < Function: UInt16ToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="ushort"> UInt16 数据 </param >
    // < Param name="val" type="ushort"> UInt16 data </param >
    public static string UInt16ToString(ushort val)
    {
        return Convert.ToString(val);
    }

    // < Function: 转化 Int64 数据为字符串 >
    // < Function: Int64ToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="long"> Int64 数据 </param >
    // < Param name="val" type="long"> Int64 data </param >
    public static string Int64ToString(long val)
    {
        return Convert.ToString(val);
    }

    // < Function: 转化 float 数据为字符串 >
    // < Function: FloatToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="float"> float 数据 </param >
    // < Param name="val" type="float"> float data </param >
    public static string FloatToString(float val)
    {
        // The decimal separator is always a dot, as StringToFloat reads it back.
        return Convert.ToString(val, CultureInfo.InvariantCulture);
    }

    // < Function: 转化 double 数据为字符串 >
    // < Function: DoubleToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="double"> double 数据 </param >
    // < Param name="val" type="double"> double data </param >
    public static string DoubleToString(double val)
    {
        return Convert.ToString(val, CultureInfo.InvariantCulture);
    }

    // < Function: 转化 bool 数据为字符串 >
    // < Function: BoolToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="bool"> bool 数据 </param >
    // < Param name="val" type="bool"> bool data </param >
    public static string BoolToString(bool val)
    {
        // This gives "True" or "False", which StringToBool reads back.
        return Convert.ToString(val);
    } 

    // < Function: 转化 Vector3 数据为字符串 >
    // < Function: Vector3ToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="Vector3"> Vector3 数据 </param >
    // < Param name="val" type="Vector3"> Vector3 data </param >
    public static string Vector3ToString(Vector3 val)
    {
        string sx = FloatToString(val.x);
        string sy = FloatToString(val.y);
        string sz = FloatToString(val.z);

        // For example, (1, 2.5, 0) gives "1,2.5,0", which StringToVector3 reads back.
        return (sx + SEP_STR + sy + SEP_STR + sz);
    }

    // < Function: 转化 Quaternion 数据为字符串 >
    // < Function: QuaternionToString >
    // < Return: 转化后的字符串 >
    // < Return: Converted string >
    // < Param name="val" type="Quaternion"> Quaternion 数据 </param >
    // < Param name="val" type="Quaternion"> Quaternion data </param >
    public static string QuaternionToString(Quaternion val)
    {
        string sx = FloatToString(val.x);
        string sy = FloatToString(val.y);
        string sz = FloatToString(val.z);
        string sw = FloatToString(val.w);

        // The order is x,y,z,w, matching StringToQuaternion.
        return (sx + SEP_STR + sy + SEP_STR + sz + SEP_STR + sw);
    }

    public virtual void Main() { }
}
