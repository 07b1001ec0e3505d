/*
 * Numbers the external preview formats 1 to 3. No member is named 0, so a default value matches
 * none of them.
 */
namespace KernelOM
{
    public enum IRobotExternalPreviewFormat
    {
        EPF_HTML = 1,
        EPF_MS_OFFICE = 2,
        EPF_OPEN_OFFICE = 3,
    }
}
