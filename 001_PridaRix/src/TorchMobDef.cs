// mob definitions; Race.None is the empty race of a spawner
public class TorchMobDef
{
	public static class Race
	{
		public const TorchRaceContext.eRaceID None = TorchRaceContext.eRaceID.e_None;
	}
}
