/*
 * Declares an empty service class that has no members and no behaviour.
 */
namespace REX.ApplicationServices
{
    public class RobotApplicationService
    {
    }
}
