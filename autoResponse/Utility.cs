/*
 * Small helpers: one strips four invisible format characters from text, one maps short seat codes
 * to display labels, and four turn raw setting strings into string, double, int or bool values.
 * The numeric and bool readers first route the input through SettingString, so a null and an empty
 * string both end up as "" and return the caller's default.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace autoResponse;

internal class Utility : GartaRex.Utility
{
    /// <summary>
    /// Native user32 call that reports whether mouse or keyboard input is waiting in the calling
    /// thread's queue.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("USER32", EntryPoint = "GetInputState", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    public static extern long GetInputState();

    public static string TrimSpace(string str)
    {
        // Removes every occurrence of U+206C, U+206D, U+206E and U+206F. Start position 1 and
        // count -1 make each pass cover the whole string.
        return Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(str, "\u206C", "", 1, -1, CompareMethod.Binary), "\u206D", "", 1, -1, CompareMethod.Binary), "\u206E", "", 1, -1, CompareMethod.Binary), "\u206F", "", 1, -1, CompareMethod.Binary);
    }

    public static string ConvStand(string code)
    {
        string result;
        // Matching is exact, so the codes must use full-width letters: "立A" with a half-width A
        // falls to the default branch.
        switch (code)
        {
            case "アリ":
                {
                    result = "アリーナ";
                    break;
                }

            case "立Ａ":
                {
                    result = "立ち見A";
                    break;
                }

            case "立Ｂ":
                {
                    result = "立ち見B";
                    break;
                }

            case "立Ｃ":
                {
                    result = "立ち見C";
                    break;
                }

            default:
                {
                    result = "エラー";
                    break;
                }
        }

        return result;
    }

    public static string SettingString(string value, string defaultValue = "")
    {
        try
        {
            // Only null is replaced. Any other value, including "", is returned unchanged.
            if (value is null)
            {
                return defaultValue;
            }
        }
        catch (Exception)
        {
            return defaultValue;
        }

        return value;
    }

    public static double SettingDbl(string value, double defaultValue = 0.0)
    {
        try
        {
            string str = SettingString(value);
            if (string.Equals(str, ""))
            {
                return defaultValue;
            }
            else if (Information.IsNumeric(str))
            {
                return Conversions.ToDouble(str);
            }
        }
        catch (Exception)
        {
        }

        return defaultValue;
    }

    public static int SettingInt(string value, int defaultValue = 0)
    {
        try
        {
            string str = SettingString(value);
            if (string.Equals(str, ""))
            {
                return defaultValue;
            }
            else if (Information.IsNumeric(str))
            {
                // Fractional text is rounded the VB way, to even: "2.5" gives 2 and "3.5" gives 4.
                // Values outside Int32 throw and yield the default.
                return Conversions.ToInteger(str);
            }
        }
        catch (Exception)
        {
        }

        return defaultValue;
    }

    public static bool SettingBool(string value, bool defaultValue = false)
    {
        try
        {
            var str = SettingString(value);
            if (string.Equals(str, ""))
            {
                return defaultValue;
            }

            // Accepts "True" or "False" and numeric text, where any nonzero number gives true.
            // Other text throws and falls back to the default.
            return Conversions.ToBoolean(str);
        }
        catch (Exception)
        {
        }

        return defaultValue;
    }
}
