/*
 * Declares three enums. Buchungsart lists keine first, which makes it the zero default.
 */
namespace SABS2.Entities
{
    public enum Absenzenart { fehlt, entschuldigt, beurlaubt, befreit, SE, Attest, KS };

    public enum SanResultat { im_Sanzimmer, zurueck_Unterricht, Befreit_Eltern, Befreit_RTW }
    public enum Buchungsart { keine, Betreuung, Essen, Betreuung_und_Essen };
}
