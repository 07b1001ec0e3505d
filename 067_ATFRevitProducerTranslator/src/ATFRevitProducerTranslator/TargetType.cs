/*
 * Declares seven target type values, numbered implicitly from zero (SAT) to six (ATFX).
 */
namespace ATFRevitProducerTranslator
{
    public enum TargetType {
        SAT,
        STL,
        ATFXML,
        UFCAD,
        OBJ,
        FDX,
        ATFX,
    }
}
