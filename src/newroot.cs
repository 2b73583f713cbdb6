/*
 * Holds static display strings used as shared text by other scripts; the class has no logic, and
 * each value is read exactly as stored.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class newroot : UnityEngine.MonoBehaviour
{
    public newroot()
    {
    }
    public static  string theString = "n»¯j#ÁH#¼U#oM#j»nj \n jo¨#k¹ÀH¼i#¾±µe#o¿{#¾M#Áj»p#¾M#kÃ±Q#RHj¼]¼¶ \n ¸¨#ÁoÃ¬¼±]#½pH»nj#¾M#I¿ºA#·kÃwn#pH#IÀ#ZoM#¸TiIw#IM \n .k{#kÀH¼i#½jITwoÎ#¼U#ÁHoM#ÂÄIÀ#¾TvM#tIPw#¾M";
    /// <summary>
    /// Unlike most of the fields around it, this value and theStringNameA are plain readable
    /// labels.
    /// </summary>
    public static  string theStringLocked = "Locked";
    public static  string theStringNameA = "Level A";
    public static  string theStringNameB = "qLw#·¯Hj";
    public static  string theStringNameC = "ÁnHkÄIQ";
    public static  string theStringNameD = "cL{";
    public static  string theStringNameE = "¸ÃzUA#nH¼Äj";
    public static  string theStringNameF = "f";
}
