/*
 * Saves an object's public fields to PlayerPrefs under keys of the form name.field and rebuilds a
 * new instance from them. Save and GetValue switch on the short name of each field's type, so
 * fields whose type has no matching case are neither written nor read. String, bool, int-like,
 * float and Color fields are handled; bools are stored as 0 or 1, and colors go through GameUtils
 * string conversion.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;


public static class PlayerPrefsExtend
{
    
    
    
    static Dictionary<string, int> ed;
    static Dictionary<string, int> ee;	
	
    
    /// <summary>  
    /// 存储  
    /// </summary>  
    /// <param name="name">类别自定义名称</param>  
    /// <param name="o">类快照</param>  
    public static void Save(string name,object o)  
    {  
        Type t = o.GetType();  
        FieldInfo[] fInfors = t.GetFields();  
        for (int i = 0; i < fInfors.Length; i++)  
        {  
            // For the name "player" and a field "level", the key is "player.level"; GetValue must
            // be called with the same name to find it.
            string fName = name + "." + fInfors[i].Name;  
            switch (fInfors[i].FieldType.Name)  
            {  
                case "String":  
                    PlayerPrefs.SetString(fName, Convert.ToString(fInfors[i].GetValue(o)));  
                    break;  
                case "Boolean":  
                    PlayerPrefs.SetInt(fName, ((bool)fInfors[i].GetValue(o))?1:0);  
                    break;  
                case "Int32":
                case "Int64":
                case "Int":
                case "uInt":
                    // Int64 values are narrowed with Convert.ToInt32, which throws
                    // OverflowException outside the int range.
                    PlayerPrefs.SetInt(fName, Convert.ToInt32(fInfors[i].GetValue(o))); 
                    break;
                case "Float":
                case "Single":
                    PlayerPrefs.SetFloat(fName, (float)fInfors[i].GetValue(o));  
                    break;
                case "Color":
                    PlayerPrefs.SetString(fName, GameUtils.ColorToString((Color)fInfors[i].GetValue(o)));
                    break;
            }  
        }  
    }
	
    /// <summary>  
    /// 取值  
    /// </summary>  
    /// <typeparam name="T">类类型</typeparam>  
    /// <param name="name">存储时候的类别自定义名称</param>  
    /// <returns>返回一个快照</returns>  
    public static T GetValue<T>(string name) where T : new()  
    {  
        // T needs a parameterless constructor. Fields whose keys were never saved get PlayerPrefs
        // defaults such as 0, false or an empty string.
        T t = new T();  
        Type type = t.GetType();  
        FieldInfo[] fInfors = type.GetFields();  
        for (int i = 0; i < fInfors.Length; i++)  
        {  
            string fName = name + "." + fInfors[i].Name;  
            switch (fInfors[i].FieldType.Name)  
            {  
                case "String":  
                    fInfors[i].SetValue(t, PlayerPrefs.GetString(fName));  
                    break;  
                case "Boolean":
                    fInfors[i].SetValue(t, (PlayerPrefs.GetInt(fName)==1)); 
                    break;  
                case "Int32":  
                case "Int64":
                case "Int":
                case "uInt":
                    // ChangeType converts the stored int back to the field's own type, so Int64
                    // fields receive a long.
                    fInfors[i].SetValue(t, Convert.ChangeType(PlayerPrefs.GetInt(fName), fInfors[i].FieldType));  
                    break;
                case "Float":
                case "Single":
                    fInfors[i].SetValue(t, PlayerPrefs.GetFloat(fName));  
                    break;
                case "Color":
                    fInfors[i].SetValue(t, GameUtils.StringToColor(PlayerPrefs.GetString(fName)));  
                    break;
            }  
        }  
        return t;  
    }  
}
