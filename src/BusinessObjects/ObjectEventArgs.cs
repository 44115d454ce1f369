/*
 * Event arguments carrying a single value of any type, set by the constructor and changeable
 * afterward.
 */
using System;

namespace BusinessObjects
{
    public class ObjectEventArgs<T> : EventArgs
    {
        private T _Object;

        public T Object
        {
            get { return _Object; }
            set { _Object = value; }
        }

        public ObjectEventArgs(T obj)
        {
            Object = obj;
        }

    }
}
