/*
 * Carries the RunId and ModelId read from a successful run response.
 */
namespace EnergyAnalysis
{
    public class CreateRunResponse
    {
        public int RunId { get; set; }
        public int ModelId { get; set; }
    }
}
