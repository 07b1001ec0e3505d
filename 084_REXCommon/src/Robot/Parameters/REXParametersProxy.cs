/*
 * Creates one REXParameters on the first read of Parameters and returns that same instance
 * afterwards.
 */
namespace REX.Common.Robot.Parameters
{
    public class REXParametersProxy
    {
        private REXParameters parameters;

        public REXParameters Parameters
        {
            get
            {
                if (parameters == null)
                {
                    parameters = new REXParameters();
                }
                return parameters;
            }
        }
    }
}
