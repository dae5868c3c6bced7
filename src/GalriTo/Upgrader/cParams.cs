/*
 * Holds campaign and tracking strings as plain settable properties with no logic of their own.
 */
namespace GalriTo.Upgrader
{
	public class cParams
	{
    public string Source { get; set; }
    public string Campaign { get; set; }
    public string Publisher { get; set; }
    public string Medium { get; set; }
    public string X_at { get; set; }
    public string X_context { get; set; }
    public string X_Base { get; set; }
    public string X_Plt { get; set; }
    public string X_Var1 { get; set; }
    public string Pixel { get; set; }
  }
}
