/*
 * Named values for processing stages, entitlement outcomes and create-button visibility; each
 * takes its default integer from declaration order.
 */
namespace SharedViews
{
    public enum ProcessingStage
    {
        CopyToTempFolder,
        ExtractData,
        Upload
    }
    public enum EntitlementStatus
    {
        MaintenanceUser,
        NonEntitledSubscriptionUser,
        EntitledSubscriptionUser,
        OtherError
    }
    public enum CreateButtonState
    {
        Show,
        Hide,
        Disabled
    }
}
