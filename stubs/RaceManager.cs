// Stand-in for the racing kit's race manager: only the tutorial switch that the scripts read.
namespace RGSK
{
	/// <summary>Holds whether the race being loaded is the tutorial.</summary>
	public class RaceManager
	{
		public static bool IsHelpOn;
	}
}
