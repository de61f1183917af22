/*
 * Static lookup tables keyed by experience, level and race. GetLevel and GetExp hold the same
 * hard-coded experience bands in two forms. GetLevel maps an amount of experience to a level from
 * 1 to 60, and GetExp returns the bounds of a level's band. GetMaxHp and GetMaxMp both read their
 * figures through GetBaseStat. GetBaseStat builds a race's BaseStat on its first request and
 * caches it in a shared static Hashtable, so later calls for that race get the cached object back.
 */
using UnityEngine;
using System.Collections;
namespace PridaRix {
	class JDLevelUpTable {
		public JDLevelUpTable() {
		}
		/// <summary>
		/// Cache of BaseStat values keyed by eRaceID. GetBaseStat fills it lazily and nothing
		/// clears it. Entries are stored as object and cast back to BaseStat when read.
		/// </summary>
		static Hashtable _baseStats = new Hashtable();
		
		/// <summary>
		/// Tests the bands in ascending order and returns the first one that contains exp. Each
		/// band starts one above the previous band's upper bound, so exactly one band matches. For
		/// example, exp 5000 fails the 0..1299 test and falls in 1300..6711, giving level 2.
		/// </summary>
		public static uint GetLevel(uint exp)
		{
			if(exp >=     0 && exp <=         1299) return 1;
			if(exp >=  1300 && exp <=         6711) return 2;
			if(exp >=  6712 && exp <=        14703) return 3;
			if(exp >= 14704 && exp <=        25545) return 4;
			if(exp >= 25546 && exp <=        39321) return 5;
			if(exp >= 39322 && exp <=        56241) return 6;
			if(exp >= 56242 && exp <=        76401) return 7;	
			if(exp >= 76402 && exp <=        99943) return 8;
			if(exp >= 99944 && exp <=       127071) return 9;
			if(exp >= 127072 && exp <=      157851) return 10;
			if(exp >= 157852 && exp <=      192291) return 11;
			if(exp >= 192292 && exp <=      230595) return 12;
			if(exp >= 230596 && exp <=      272835) return 13;
			if(exp >= 272836 && exp <=      318927) return 14;
			if(exp >= 318928 && exp <=      369183) return 15;
			if(exp >= 369184 && exp <=      423483) return 16;
			if(exp >= 423484 && exp <=      481983) return 17;
			if(exp >= 481984 && exp <=      544677) return 18;
			if(exp >= 544678 && exp <=      611541) return 19;
			if(exp >= 611542 && exp <=      682881) return 20;
			if(exp >= 682882 && exp <=      758481) return 21;
			if(exp >= 758482 && exp <=      838461) return 22;
			if(exp >= 838462 && exp <=      922941) return 23;
			if(exp >= 922942 && exp <=     1011843) return 24;
			if(exp >= 1011844 && exp <=    1105275) return 25;
			if(exp >= 1105276 && exp <=    1203345) return 26;
			if(exp >= 1203346 && exp <=    1305945) return 27;
			if(exp >= 1305946 && exp <=    1413171) return 28;
			if(exp >= 1413172 && exp <=    1525119) return 29;
			if(exp >= 1525120 && exp <=    1641651) return 30;
			if(exp >= 1641652 && exp <=    1762851) return 31;
			if(exp >= 1762852 && exp <=    1888803) return 32;
			if(exp >= 1888804 && exp <=    2019591) return 33;
			if(exp >= 2019592 && exp <=    2155041) return 34;
			if(exp >= 2155042 && exp <=    2295225) return 35;
			if(exp >= 2295226 && exp <=    2440215) return 36;
			if(exp >= 2440216 && exp <=    2590047) return 37;
			if(exp >= 2590048 && exp <=    2744901) return 38;
			if(exp >= 2744902 && exp <=    2904453) return 39;
			if(exp >= 2904454 && exp <=    3068799) return 40;
			if(exp >= 3068800 && exp <=    3294672) return 41;
			if(exp >= 3294673 && exp <=    3582074) return 42;
			if(exp >= 3582075 && exp <=    3931004) return 43;
			if(exp >= 3931005 && exp <=    4341462) return 44;
			if(exp >= 4341463 && exp <=    4813448) return 45;
			if(exp >= 4813449 && exp <=    5346961) return 46;
			if(exp >= 5346962 && exp <=    5942003) return 47;
			if(exp >= 5942004 && exp <=    6598573) return 48;
			if(exp >= 6598574 && exp <=    7316670) return 49;
			if(exp >= 7316671 && exp <=    8096296) return 50;
			if(exp >= 8096297 && exp <=    8937449) return 51;
			if(exp >= 8937450 && exp <=    9840131) return 52;
			if(exp >= 9840132 && exp <=   10804340) return 53;
			if(exp >= 10804341 && exp <=  11830077) return 54;
			if(exp >= 11830078 && exp <=  12917343) return 55;
			if(exp >= 12917344 && exp <=  14066136) return 56;
			if(exp >= 14066137 && exp <=  15276457) return 57;
			if(exp >= 15276458 && exp <=  16548306) return 58;
			if(exp >= 16548307 && exp <=  17881683) return 59;
			
			// Every exp above 17881683 ends here, so the level stays at 60 however much experience
			// builds up.
			return 60;
		}
		
		/// <summary>
		/// Kept equal to the cap returned at the end of GetLevel and to the last case in GetExp, so
		/// change all three together.
		/// </summary>
		public static uint GetMaxLevel()
		{
			return 60;
		}
		
		/// <summary>
		/// Writes the inclusive experience band of a level into minExp and maxExp and returns true.
		/// For level 0 or any level above 60 it returns false and leaves both ref arguments as the
		/// caller passed them.
		/// </summary>
		public static bool GetExp(uint level, ref uint minExp, ref uint maxExp)
		{
			switch(level)
			{
				case 1:minExp = 0; 						maxExp = 1299; 			return true;
				case 2:minExp = 1300; 					maxExp = 6711; 			return true;
				case 3:minExp = 6712; 					maxExp = 14703; 		return true;
				case 4:minExp = 14704; 					maxExp = 25545; 		return true;		
				case 5:minExp = 25546; 					maxExp = 39321; 		return true;
				case 6:minExp = 39322; 					maxExp = 56241; 		return true;
				case 7:minExp = 56242; 					maxExp = 76401; 		return true;	
				case 8:minExp = 76402; 					maxExp = 99943; 		return true;		
				case 9:minExp = 99944; 					maxExp = 127071; 		return true;	
				case 10:minExp = 127072; 				maxExp = 157851; 		return true;	
				case 11:minExp = 157852; 				maxExp = 192291; 		return true;	
				case 12:minExp = 192292; 				maxExp = 230595; 		return true;	
				case 13:minExp = 230596; 				maxExp = 272835; 		return true;	
				case 14:minExp = 272836; 				maxExp = 318927; 		return true;	
				case 15:minExp = 318928; 				maxExp = 369183; 		return true;	
				case 16:minExp = 369184; 				maxExp = 423483; 		return true;	
				case 17:minExp = 423484; 				maxExp = 481983; 		return true;	
				case 18:minExp = 481984; 				maxExp = 544677; 		return true;	
				case 19:minExp = 544678; 				maxExp = 611541; 		return true;	
				case 20:minExp = 611542; 				maxExp = 682881; 		return true;	
				case 21:minExp = 682882; 				maxExp = 758481; 		return true;	
				case 22:minExp = 758482; 				maxExp = 838461; 		return true;	
				case 23:minExp = 838462; 				maxExp = 922941; 		return true;	
				case 24:minExp = 922942; 				maxExp = 1011843; 		return true;	
				case 25:minExp = 1011844; 				maxExp = 1105275; 		return true;	
				case 26:minExp = 1105276; 				maxExp = 1203345; 		return true;	
				case 27:minExp = 1203346; 				maxExp = 1305945; 		return true;	
				case 28:minExp = 1305946; 				maxExp = 1413171; 		return true;	
				case 29:minExp = 1413172; 				maxExp = 1525119; 		return true;	
				case 30:minExp = 1525120; 				maxExp = 1641651; 		return true;	
				case 31:minExp = 1641652; 				maxExp = 1762851; 		return true;	
				case 32:minExp = 1762852; 				maxExp = 1888803; 		return true;	
				case 33:minExp = 1888804; 				maxExp = 2019591; 		return true;	
				case 34:minExp = 2019592; 				maxExp = 2155041; 		return true;	
				case 35:minExp = 2155042; 				maxExp = 2295225; 		return true;	
				case 36:minExp = 2295226; 				maxExp = 2440215; 		return true;	
				case 37:minExp = 2440216; 				maxExp = 2590047; 		return true;	
				case 38:minExp = 2590048; 				maxExp = 2744901; 		return true;	
				case 39:minExp = 2744902; 				maxExp = 2904453; 		return true;	
				case 40:minExp = 2904454; 				maxExp = 3068799; 		return true;
				case 41:minExp = 3068800; 				maxExp = 3294672; 		return true;	
				case 42:minExp = 3294673; 				maxExp = 3582074; 		return true;	
				case 43:minExp = 3582075;				maxExp = 3931004; 		return true;	
				case 44:minExp = 3931005; 				maxExp = 4341462; 		return true;	
				case 45:minExp = 4341463; 				maxExp = 4813448; 		return true;	
				case 46:minExp = 4813449; 				maxExp = 5346961; 		return true;	
				case 47:minExp = 5346962; 				maxExp = 5942003; 		return true;	
				case 48:minExp = 5942004; 				maxExp = 6598573; 		return true;	
				case 49:minExp = 6598574; 				maxExp = 7316670; 		return true;	
				case 50:minExp = 7316671; 				maxExp = 8096296; 		return true;	
				case 51:minExp = 8096297; 				maxExp = 8937449; 		return true;	
				case 52:minExp = 8937450; 				maxExp = 9840131; 		return true;	
				case 53:minExp = 9840132; 				maxExp = 10804340; 		return true;	
				case 54:minExp = 10804341; 				maxExp = 11830077; 		return true;	
				case 55:minExp = 11830078; 				maxExp = 12917343; 		return true;	
				case 56:minExp = 12917344; 				maxExp = 14066136; 		return true;	
				case 57:minExp = 14066137; 				maxExp = 15276457; 		return true;	
				case 58:minExp = 15276458; 				maxExp = 16548306; 		return true;	
				case 59:minExp = 16548307; 				maxExp = 17881683; 		return true;	
				// Level 60 has an upper bound here, but GetLevel returns 60 for any exp from
				// 17881684 upward.
				case 60:minExp = 17881684; 				maxExp = 19276588; 		return true;
				default: break;
			}
			
			return false;
		}
		
		/// <summary>
		/// Grows linearly from the race's base value: baseHp at level 1, plus hpUnit for each
		/// further level. For race 1 at level 10 this gives 350 + 9 * 40 = 710. Unlike mana, the
		/// result has no ceiling.
		/// </summary>
		public static uint GetMaxHp(TorchRaceContext.eRaceID objectType, uint level)
		{
			TorchRaceContext.BaseStat stat = GetBaseStat(objectType);
			return stat.baseHp + (level-1)*stat.hpUnit;
		}
		
		/// <summary>
		/// Uses the same linear growth as GetMaxHp but clamps the result to the race's maxMp. For
		/// race 1 at level 20, 30 + 19 * 10 = 220 is clamped to 200. For race 2 at level 20, 50 +
		/// 19 * 15 = 335 is clamped to 250.
		/// </summary>
		public static uint GetMaxMp(TorchRaceContext.eRaceID objectType, uint level)
		{
			TorchRaceContext.BaseStat stat = GetBaseStat(objectType);
			uint mp = stat.baseMp + (level-1)*stat.mpUnit;
			// Mathf.Min is called with ints here, so both values are cast to int for the
			// comparison and the smaller one is cast back to uint.
			return (uint) (Mathf.Min((int)mp,(int)stat.maxMp));
		}
					
		/// <summary>
		/// Returns the cached stat when one is present. Otherwise it builds the stat from the
		/// switch below, stores it and returns it, so the switch runs at most once per race.
		/// </summary>
		public static TorchRaceContext.BaseStat GetBaseStat(TorchRaceContext.eRaceID objectType)
		{
			if(_baseStats.ContainsKey(objectType))
			{
				return(TorchRaceContext.BaseStat)_baseStats[objectType];
			}

			TorchRaceContext.BaseStat stat = new TorchRaceContext.BaseStat();
			
			stat.objectType	= objectType;
			
			// Races 1, 2 and 3 are the only ones with values. Any other ID falls through with only
			// objectType assigned, and that object is cached like the rest.
			switch((uint)objectType)
			{
				// Across the three races, health and mana trade off. Race 3 has the most health
				// (450, plus 45 per level) and the lowest mana ceiling, 190. Race 2 has the least
				// health (250, plus 35) and the most mana (50, plus 15, ceiling 250). Race 1 sits
				// between them.
				case 1:
					stat.hpUnit = 40;
					stat.mpUnit = 10;
					
					// attUnit, defUnit, attSpeed and movSpeed are set here, but GetMaxHp and
					// GetMaxMp do not read them.
					stat.attUnit = 1.00f;
					stat.defUnit = 1.01f;
					stat.attSpeed = 1.00f;
					stat.movSpeed = 1.00f;
					
					stat.baseHp = 350;
					stat.baseMp = 30;
					stat.maxMp = 200;
				break;
				
				case 2:
					stat.hpUnit = 35;
					stat.mpUnit = 15;
					
					stat.attUnit = 1.01f;
					stat.defUnit = 1.00f;
					stat.attSpeed = 1.00f;
					stat.movSpeed = 1.00f;
	
					
					stat.baseHp = 250;
					stat.baseMp = 50;
					stat.maxMp = 250;
				break;
				
				case 3:
					stat.hpUnit = 45;
					stat.mpUnit = 9;
					
					stat.attUnit = 1.00f;
					stat.defUnit = 1.02f;
					stat.attSpeed = 1.00f;
					stat.movSpeed = 1.00f;
	
					
					stat.baseHp = 450;
					stat.baseMp = 30;
					stat.maxMp = 190;
				break;
			}
			
			// Because of the ContainsKey check at the top, this Add only runs for a race that is
			// not yet cached.
			_baseStats.Add(objectType,stat);
			
			return stat;
		}
	}
}
