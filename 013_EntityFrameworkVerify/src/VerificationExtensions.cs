/*
 * Reports whether a property type's full name contains any given namespace string; an empty list
 * gives false.
 */
using System.Reflection;

namespace EntityFramework.Verify
{
    public static class VerificationExtensions
    {
        public static bool ContainsNamespaces(this PropertyInfo p, IEnumerable<string> nameSpacesToIgnore)
        {
            return nameSpacesToIgnore.Any(n => containsNamespace(p, n));
        }
        private static bool containsNamespace(PropertyInfo p, string ns)
        {
            // Case-sensitive substring test, so System.Collections also matches
            // System.Collections.Generic types.
            return p.PropertyType.FullName.Contains(ns);
        }
    }
}
