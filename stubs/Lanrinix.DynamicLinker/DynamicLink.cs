// Stand-in for the maker's late-binding helper (Lanrinix.DynamicLinker): public instance properties by name.
using System;
using System.Reflection;

namespace Lanrinix.DynamicLinker
{
    public static class DynamicLink
    {
        public static void InvokeSetProperty(object target, string property, object value)
        {
            FindProperty(target.GetType(), property).SetValue(target, value, null);
        }

        public static object InvokeGetProperty(object target, string property)
        {
            return FindProperty(target.GetType(), property).GetValue(target, null);
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            PropertyInfo found;
            try
            {
                found = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            }
            catch (AmbiguousMatchException)
            {
                found = null;
                for (Type level = type; level != null && found == null; level = level.BaseType)
                {
                    found = level.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                }
            }
            if (found == null)
            {
                throw new MissingMemberException(type.FullName, name);
            }
            return found;
        }
    }
}
