// Stand-in for the maker's library Solribex.Validation.
using System;

namespace Solribex.Validation
{
    /// <summary>
    /// Null values throw ArgumentNullException; false conditions throw InvalidOperationException.
    /// </summary>
    public static class Requires
    {
        public static void NotNull(object value, string name = null)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }

    public static class Verify
    {
        public static void Operation(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }
    }
}
