using System;

using Autodesk.AdvanceSteel.Profiles;

namespace Autodesk.SteelConnections.ASDynamicProfiles
{
    public static class ASDynamicProfileUtils
    {
        /// <summary>
        /// Returns true only when every applicable comparison passes; any single value outside the
        /// tolerance ends the check with false at once.
        /// </summary>
        public static bool AreEqual(ProfileType asProfType, ProfileType rvtProfType)
        {
            if(null == asProfType || null == rvtProfType)
            {
                return false;
            }
            if (asProfType.Type != rvtProfType.Type)
            {
                return false;
            }

            // Differences equal to the tolerance still count as a match: 10.0 against 10.1524
            // passes, 10.0 against 10.16 fails.
            const double L_TOL = 0.1524;

            // These nine values are compared for every profile kind, including kinds that get no
            // extra check in the switch below.
            ProfileType.eCommonData[] commonDataToCheck = new[]
            {
                    ProfileType.eCommonData.DIA_1
                ,   ProfileType.eCommonData.H1
                ,   ProfileType.eCommonData.H2
                ,   ProfileType.eCommonData.R1
                ,   ProfileType.eCommonData.T1
                ,   ProfileType.eCommonData.WEB_T 
                ,   ProfileType.eCommonData.D1
                ,   ProfileType.eCommonData.D2
                ,   ProfileType.eCommonData.D3
            };

            foreach (ProfileType.eCommonData cData in commonDataToCheck)
            {
                double asVal = asProfType.GetGeometricalData(cData);
                double tslVal = rvtProfType.GetGeometricalData(cData);

                // allow only a small difference
                if (Math.Abs(asVal - tslVal) > L_TOL )
                {
                   return false;
                }
            }

            // Both Types are already known to be equal, so switching on either gives the same
            // case. Each extra check runs only if both objects cast to the matching subclass; if a
            // cast fails, that check is skipped rather than failing the match.
            switch (rvtProfType.Type)
            {
                case ProfileType.eProfType.kUChannel:
                    ProfileTypeU u1 = asProfType as ProfileTypeU;
                    ProfileTypeU u2 = rvtProfType as ProfileTypeU;
                    if (null != u1 && null != u2)
                    {
                        if(!areEqual(u1.H3, u2.H3, L_TOL))
                        {
                            return false;
                        }
                    }
                    break;
                case ProfileType.eProfType.kTbeam:
                    ProfileTypeT t1 = asProfType as ProfileTypeT;
                    ProfileTypeT t2 = rvtProfType as ProfileTypeT;
                    if (null != t1 && null != t2)
                    {
                        if(!areEqual(t1.H3, t2.H3, L_TOL))
                        {
                            return false;
                        }
                        if(!areEqual(t1.H4, t2.H4, L_TOL))
                        {
                            return false;
                        }
                    }
                    break;
                case ProfileType.eProfType.kIBeam:
                    ProfileTypeI i1 = asProfType as ProfileTypeI;
                    ProfileTypeI i2 = rvtProfType as ProfileTypeI;
                    if(null != i1 && null != i2)
                    {
                        if(!areEqual(i1.H3, i2.H3, L_TOL))
                        {
                            return false;
                        }
                    }
                    break;
                case ProfileType.eProfType.kWAsymmetrique:
                    ProfileTypeW w1 = asProfType as ProfileTypeW;
                    ProfileTypeW w2 = rvtProfType as ProfileTypeW;
                    if(null != w1 && null != w2)
                    {
                        if(!areEqual(w1.R3, w2.R3, L_TOL))
                        {
                            return false;
                        }
                    }
                    break;
                default:
                    // No other checks
                    break;
            }
            return true;
        }

        /// <summary>
        /// Inclusive tolerance test, the same rule as the loop above: a difference of exactly eps
        /// still returns true.
        /// </summary>
        private static bool areEqual(double d1, double d2, double eps)
        {
            if(Math.Abs(d1 - d2) > eps)
            {
                return false;
            }
            return true;
        }
    }
}
