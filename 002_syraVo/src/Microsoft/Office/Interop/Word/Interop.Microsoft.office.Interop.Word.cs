/*
 * Declares a COM interface for a Word bookmark that exposes only its read-only Range, fetched
 * through dispatch ID 1.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Reflection;

    [ComImport]
    [Guid("00020968-0000-0000-C000-000000000046")]
    [DefaultMember("Name")]
    [TypeIdentifier]
    public interface Bookmark

    {
        Range Range
        {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
    }


}
