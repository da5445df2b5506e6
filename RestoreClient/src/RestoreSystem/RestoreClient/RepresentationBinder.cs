using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using RestoreSystem.DataObjects;

namespace RestoreSystem.RestoreClient
{
    /// <summary>
    /// Lets a BinaryFormatter build only what a folder representation downloaded from the server is
    /// made of: the RestoreSystem.DataObjects types and the sorted version list they hold (with its
    /// comparer and key and value lists); any other type is refused.
    /// </summary>
    public class RepresentationBinder : SerializationBinder
    {
        private static readonly SortedList<DateTime, string> versions = new SortedList<DateTime, string>();
        private static readonly Type[] collectionTypes = { versions.GetType(), versions.Keys.GetType(), versions.Values.GetType(), Comparer<DateTime>.Default.GetType() };

        public override Type BindToType(string assemblyName, string typeName)
        {
            string assembly = new AssemblyName(assemblyName).Name;
            if (assembly == typeof(FolderRepresentation).Assembly.GetName().Name)
                return typeof(FolderRepresentation).Assembly.GetType(typeName, true);

            foreach (Type type in collectionTypes)
            {
                if (assembly == type.Assembly.GetName().Name && WithoutVersions(typeName) == WithoutVersions(type.FullName))
                    return type;
            }
            throw new SerializationException("Type " + typeName + " is not part of a folder representation.");
        }

        private static string WithoutVersions(string typeName)
        {
            return Regex.Replace(typeName, @", (Version|Culture|PublicKeyToken)=[^,\]]*", "");
        }
    }
}
