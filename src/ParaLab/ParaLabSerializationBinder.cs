/*
 * Lets File > Open and the graph editor's Open read only the types that the program writes to its
 * files: its own types and the framework's plain values, and lists and dictionaries of them. Any
 * other type named in a file stops the reading with an error, so a file from elsewhere cannot make
 * the program build objects of other classes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace ParaLab
{
    public class ParaLabSerializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Assembly.Load(assemblyName).GetType(typeName, true);
            if (!IsAllowed(type))
                throw new SerializationException(typeName);
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType)
            {
                // The dictionaries of colours are written with their framework equality comparer.
                Type definition = type.GetGenericTypeDefinition();
                if (definition != typeof(List<>) && definition != typeof(Dictionary<,>) && definition != typeof(KeyValuePair<,>) &&
                    !(type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(EqualityComparer<>)))
                    return false;
                foreach (Type argument in type.GetGenericArguments())
                    if (!IsAllowed(argument))
                        return false;
                return true;
            }
            return type.Namespace == "ParaLab" || type.Namespace == "PlotComponents" || type.IsPrimitive ||
                type == typeof(string) || type == typeof(DateTime) || (type.IsValueType && type.Namespace == "System.Drawing");
        }
    }
}
