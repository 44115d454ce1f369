/*
 * Shared string constants whose values match their field names.
 */
namespace BusinessObjects
{
    public static class MVCNames
    {
        public const string Main = "Main";
        public const string Customer = "Customer";
    }
}
