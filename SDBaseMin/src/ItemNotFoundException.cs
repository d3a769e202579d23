/*
 * Declares an exception type with the three standard constructors, each of which only passes its
 * arguments to Exception.
 */
using System;

namespace ZallaFen
{
    public class ItemNotFoundException : Exception
    {
        public ItemNotFoundException()
        { }

        public ItemNotFoundException(string message)
            : base(message)
        { }

        public ItemNotFoundException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
