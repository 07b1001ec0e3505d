/*
 * Lists the design codes a joint can refer to. Each has an explicit number, so its stored value
 * does not depend on declaration order. The numbers lie between 501 and 528, and a few values in
 * that range are unassigned.
 */
namespace REX.Common.Steel.Connections
{
    // Wartości musza być liczbami nieujemnymi.
    // Liczba "528" oznacza "brak zaimplementowania normy", nie należy używać liczb 519,528
    public enum JointCodeNumber
    {
        NF_P22_250 = 501,
        NF_P22_255 = 502,
        NF_P22_258 = 503,
        NF_P22_430 = 504,
        NF_P22_460 = 505,
        GER = 506,
        USA = 507,
        PN03200 = 508,
        BEL = 509,
        ESP = 510,
        ITALY = 511,
        UK = 512,
        NORGE = 513,
        EURO = 514,
        CM66 = 515,
        ASD = 517,
        LRFD = 518,
        BS5950 = 519,
        PN03215 =520,
        SNIP = 521,
        CAN = 522,
        EURO2004 = 523,
        EURO2004_POL = 524,
        EURO2004_FRA = 526,
        EURO2004_SWE=527,
        UNKNOWN = 528
    }
}
