/*
 * Lists the applications known to the service, each tagged with its protobuf name; the values are
 * explicit and sparse: 0, 1, 4, 7, 10.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace LLEAPServices
{
    public enum LLEAP_Applications
    {
        [pbr::OriginalName("None")] None,
        [pbr::OriginalName("InstructorApplication")] InstructorApplication,
        [pbr::OriginalName("PatientMonitor")] PatientMonitor = 4,
        [pbr::OriginalName("LanguageSelector")] LanguageSelector = 7,
        [pbr::OriginalName("SimViewer")] SimViewer = 10,
    }
}
