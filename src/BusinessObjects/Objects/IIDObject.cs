/*
 * Contract for any object exposing a readable and writable long ID.
 */
namespace BusinessObjects
{
    public interface IIDObject
    {
            long ID
            {
                get;
                set;
            }
    }
}
