/*
 * Lets an enum member carry a display string and reads it back by reflection. GetLabel turns the
 * value into its member name, finds the field with that name, and returns the string stored in
 * that field's EnumStringAttribute.
 */
using System;
using GartaRex;

namespace GartaRex
{
    /// <summary>
    /// AllowMultiple = false means a field has at most one of these attributes, so GetLabel reads
    /// only the first entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class EnumStringAttribute : Attribute
    {
        private string enumstr;

        /// <summary>
        /// 属性コンストラクタ
        /// </summary>
        /// <param name="enumString">列挙型に対応する値</param>
        public EnumStringAttribute(string enumString)
        {
            enumstr = enumString;
        }

        /// <summary>
        /// 指定列挙型に対応する値を文字列型で返す
        /// </summary>
        /// <param name="value">値を取得する列挙型</param>
        /// <returns>対応する文字列</returns>
        public static string GetLabel(Enum value)
        {
            //列挙型を取得
            Type type = value.GetType();

            //列挙型から項目名を取得
            string name = Enum.GetName(type, value);
            // GetName returns null for a value that is not a defined member, such as an int cast
            // to the enum. In that case GetLabel returns null without looking for any attribute.
            if (name == null)
            {
                return null;
            }

            //列挙型の指定項目からフィールド情報を取得
            //フィールド情報からカスタム属性を取得
            EnumStringAttribute[] attributes = (EnumStringAttribute[])type.GetField(name).GetCustomAttributes(
                typeof(EnumStringAttribute), false);

            //該当するカスタム属性の値を返す
            return attributes[0].enumstr;
        }

    }//end of class
}//end of namespace
