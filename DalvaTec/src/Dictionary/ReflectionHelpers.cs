/*
 * Turns an enum value into display text by reading the DescriptionAttribute on the field whose
 * name matches the value's ToString; if there is no attribute, the name itself is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace DalvaTec.Dictionary
{
    public static class ReflectionHelpers
    {
        public static string GetCustomDescription(object objEnum)
        {
            var fi = objEnum.GetType().GetField(objEnum.ToString());
            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return objEnum.ToString();
        }

        public static string Description(Enum value)
        {
            return GetCustomDescription(value);
        }
    }
}
