// skill indices the network code checks by name
public class TorchSkills
{
	public enum SkillIndexChar
	{
		eSWIFT		= 7,		// archer "ar_skill_speedboost", berserker "bs_skill_roar" (index 7 in TorchSkillLevelTable)
	}
}
