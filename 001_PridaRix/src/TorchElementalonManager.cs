// elemental hit effects; HittedEffect.eNone is a hit without element
public class TorchElementalonManager
{
	public static class HittedEffect
	{
		public const TorchCharacterController.ElementalType eNone = TorchCharacterController.ElementalType.Elemental_None;
	}
}
