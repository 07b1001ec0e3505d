// Stand-in for the native helpers of the mixed-mode wrapper (part 073) that its Module1 and wrapper classes
// call but that are native code not in this repository: the plainest bodies (nothing done, default results);
// a curve's type is a line for each segment of the stand-in's plain alignment (PlanAlignment.cs).

internal partial class Module1
{
    internal static unsafe void _app_exit_callback() { }
    internal static unsafe void _exit_callback() { }
    internal static unsafe void bjb(void* p0) { }
    internal static unsafe void blu(void* p0, void* p1) { }
    internal static unsafe void* bmj(ulong p0) { return default; }
    internal static unsafe void bmw() { }
    internal static unsafe Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* bnk(void* p0, void* p1) { return default; }
    internal static unsafe string bnp(void* p0) { return default; }
    internal static unsafe bool boe(void* p0, double p1) { return default; }
    internal static unsafe void boj(void* p0, void* p1) { }
    internal static unsafe bool box(void* p0) { return default; }
    internal static unsafe void bpu(void* p0) { }
    internal static unsafe void bqg(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.HChangeNode* bqm(void* p0, void* p1, void* p2) { return default; }
    internal static unsafe void bqv(void* p0, void* p1, Gardenia.Alignment.HChangeList._Copy_tag p2) { }
    internal static unsafe Gardenia.Alignment.HCurve* bsp(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe Gardenia.Alignment.HCurveVector* bsv(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe void btg(void* p0) { }
    internal static unsafe void bts(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.VChangeNode* bty(void* p0, void* p1, void* p2) { return default; }
    internal static unsafe void buh(void* p0, void* p1, Gardenia.Alignment.VChangeList._Copy_tag p2) { }
    internal static unsafe Gardenia.Alignment.VCurve* bwh(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe void bwj(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.VCurveVector* bwo(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe long bxj(void* p0) { return default; }
    internal static unsafe long byb(void* p0) { return default; }
    internal static unsafe void bys(void* p0, void* p1) { }
    internal static unsafe void bzd(void* p0) { }
    internal static unsafe void bzl(void* p0) { }
    internal static unsafe void cad(void* p0, void* p1) { }
    internal static unsafe void cat(void* p0) { }
    internal static unsafe void cbb(void* p0) { }
    internal static unsafe void cbw(void* p0, void* p1) { }
    internal static unsafe void ccb(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.HCurveVector* cdk(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe Gardenia.Alignment.HCurve* cdl(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe void cds(void* p0) { }
    internal static unsafe long cfs(void* p0) { return default; }
    internal static unsafe void cgb(void* p0) { }
    internal static unsafe void chg(void* p0) { }
    internal static unsafe void chp(void* p0, void* p1) { }
    internal static unsafe long chs(void* p0) { return default; }
    internal static unsafe void cio(void* p0) { }
    internal static unsafe void cis(void* p0, void* p1) { }
    internal static unsafe void cix(void* p0, void* p1) { }
    internal static unsafe Gardenia.Alignment.VCurveVector* ckb(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe Gardenia.Alignment.VCurve* ckc(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe bool clm() { return default; }
    internal static unsafe bool cln() { return default; }
    internal static unsafe void clq() { }
    internal static unsafe void cme(void* p0) { }
    internal static unsafe void cmh() { }
    internal static unsafe void cmt(object p0) { }
    internal static unsafe object cmu() { return default; }
    internal static unsafe void cmv() { }
    internal static unsafe bool cok(double p0, double p1, double p2) { return default; }
    internal static unsafe bool col(double p0, double p1, double p2) { return default; }
    internal static unsafe bool cor(void* p0) { return default; }
    internal static unsafe bool cos(void* p0) { return default; }
    internal static unsafe bool cot(void* p0) { return default; }
    internal static unsafe double cow(void* p0) { return default; }
    internal static unsafe int cox(void* p0) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.HCurveType coy(void* p0) { return Gardenia.AlignmentCLR.PlanAlignment.OfCurve(p0, out _) != null ? Gardenia.AlignmentCLR.HCurveType.CURVE_TYPE_LINE : default; }
    internal static unsafe bool cpb(void* p0, double p1) { return default; }
    internal static unsafe bool cpc(void* p0, double p1, bool p2) { return default; }
    internal static unsafe void cpd(void* p0, void* p1) { }
    internal static unsafe void cpe(void* p0, void* p1) { }
    internal static unsafe bool cpf(void* p0, void* p1) { return default; }
    internal static unsafe bool cpg(void* p0, void* p1) { return default; }
    internal static unsafe bool cpl(void* p0) { return default; }
    internal static unsafe bool cpm(void* p0) { return default; }
    internal static unsafe bool cpn(void* p0) { return default; }
    internal static unsafe double cpo(void* p0) { return default; }
    internal static unsafe double cpp(void* p0) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.VerticalGradeChangeType cpq(void* p0) { return default; }
    internal static unsafe double cpr(void* p0) { return default; }
    internal static unsafe int cps(void* p0) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.VCurveType cpt(void* p0) { return default; }
    internal static unsafe void cpw(void* p0, void* p1) { }
    internal static unsafe bool cpx(void* p0, double p1, bool p2) { return default; }
    internal static unsafe void cpy(void* p0, double p1) { }
    internal static unsafe void cqa(void* p0, void* p1) { }
    internal static unsafe bool cqb(void* p0, void* p1) { return default; }
    internal static unsafe bool cqc(void* p0, void* p1) { return default; }
    internal static unsafe bool crd(double p0, double p1) { return default; }
    internal static unsafe bool cre(double p0, double p1, double p2) { return default; }
    internal static unsafe bool crf(double p0, double p1, double p2) { return default; }
    internal static unsafe bool crg(double p0, double p1, double p2) { return default; }
    internal static unsafe Gardenia.AlignmentCLR.VerticalGradeChangeType csn(void* p0) { return default; }
    internal static unsafe bool cso(void* p0) { return default; }
    internal static unsafe bool csp(void* p0, void* p1, void* p2, void* p3) { return default; }
    internal static unsafe bool csv(void* p0, void* p1) { return default; }
    internal static unsafe void dkf(void* p0, void* p1) { }
    internal static unsafe void dkp(void* p0, void* p1) { }
}
