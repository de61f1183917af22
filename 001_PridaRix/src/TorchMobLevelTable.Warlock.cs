/*
 * Builds the full sixty-row stat list for one mob kind and stores it in _table under the key 60.
 * The method runs straight through. It empties the shared _mobLevelDataList, appends one
 * MobLevelData per level from 1 to 60 in ascending order, and then turns the list into an array
 * stored in _table. Across the rows only level, attack, hp, gainExp, armor and attackProb change;
 * every other field holds one value in all sixty rows. Attack and hp rise in flat bands up to
 * level 41 and then by about 2% per level up to level 60.
 */
using UnityEngine;

public partial class TorchMobLevelTable : MonoBehaviour
{
    /// <summary>
    /// Each call rebuilds the table from nothing. Clear runs first, so a second call still builds
    /// exactly sixty rows rather than one hundred twenty. Every call ends by handing _table an
    /// array under the same literal key 60.
    /// </summary>
    private void AddWarlockLevelData()
    {
        // Without this Clear, rows left in the list from an earlier fill would go into the ToArray
        // at the end. They would sit ahead of level 1 and shift every level to a higher index.
        _mobLevelDataList.Clear();

        // One local is reused for all sixty rows. The new at the start of each row, not this
        // declaration, is what gives every row its own instance.
        MobLevelData data;

        // Each row starts with new so the entry handed to Add is separate from the next one. If
        // MobLevelData is a class and one instance were refilled after Add, every stored row would
        // show the values written last.
        data = new MobLevelData();
        // level is typed by hand in every row and nothing checks it against the row's position.
        // Because rows are appended in ascending order, index i of the finished array holds level
        // i + 1: index 0 holds level 1 and index 59 holds level 60.
        data.level                 = 1;
        // Levels 1 to 3 raise attack by a flat 40 (80, 120, 160) and hp by a flat 2340 (4680,
        // 7020, 9360). In each of these rows hp is exactly 58.5 times attack, for example 80 ×
        // 58.5 = 4680.
        data.attack                = 80;
        data.hp                    = 4680;
        data.gainExp               = 596;
        // attackSpeedRate, moveSpeed, critProb, rangeAttackProb and specialAttackProb keep these
        // same values in all sixty rows. A change meant for every level has to be repeated in each
        // row, because no shared default feeds them.
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        // attackProb is 0.6 only in levels 1 to 10; level 11 and every later row set 0.7.
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        // decisionInterval 1.5 and attackDelayRate 1.0 are the same at level 1 and at level 60.
        // The timing fields stay fixed while damage, health, reward and armor scale.
        data.decisionInterval      = 1.5f;
        // chanceToHit, timeEarned and blockProb are 0.0 in every row, so no level of this mob gets
        // a non-zero value for them from this table.
        data.chanceToHit           = 0.0f;
        // Armor equals the level number for levels 1 to 5 (1.0 up to 5.0). It then holds at 5.0
        // through level 40 and steps once to 10.0 at level 41.
        data.armor                 = 1.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        // The order of Add calls sets the order of the stored array. Moving a block out of
        // sequence would leave its level field out of step with its index.
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 2;
        // Level 2 is level 1 scaled by 1.5 on attack and hp (80 × 1.5 = 120, 4680 × 1.5 = 7020).
        // Its gainExp rises by 281 over level 1, the largest single gainExp step in the table.
        data.attack                = 120;
        data.hp                    = 7020;
        data.gainExp               = 877;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 2.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 3;
        data.attack                = 160;
        data.hp                    = 9360;
        data.gainExp               = 1146;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 3.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 4;
        // Levels 3, 4 and 5 share attack 160 and hp 9360. Only gainExp and armor differ across
        // these three rows, so the reward and armor grow while damage and health stay put.
        data.attack                = 160;
        data.hp                    = 9360;
        // The early gainExp steps shrink slowly: +281, +269, +260 and +251 from level 2 to level
        // 5. After that each step is roughly eight or nine smaller than the one before.
        data.gainExp               = 1406;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 4.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 5;
        data.attack                = 160;
        data.hp                    = 9360;
        data.gainExp               = 1657;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 6;
        // Level 6 is level 1 multiplied by 3.5 on both columns (80 × 3.5 = 280, 4680 × 3.5 =
        // 16380). It is the first stretch where attack and hp stay flat for five rows: 280 and
        // 16380 repeat through level 10.
        data.attack                = 280;
        data.hp                    = 16380;
        data.gainExp               = 1899;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 7;
        data.attack                = 280;
        data.hp                    = 16380;
        // Inside a flat band only gainExp moves from row to row. It goes 1899, 2132, 2357, 2575
        // and 2785 across levels 6 to 10, with steps of 242 narrowing to 210.
        data.gainExp               = 2132;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 8;
        data.attack                = 280;
        data.hp                    = 16380;
        data.gainExp               = 2357;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 9;
        data.attack                = 280;
        data.hp                    = 16380;
        data.gainExp               = 2575;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 10;
        data.attack                = 280;
        data.hp                    = 16380;
        data.gainExp               = 2785;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.6f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 11;
        // Attack more than doubles at level 11, from 280 to 613 (about ×2.19), and hp goes from
        // 16380 to 35879. The hp-to-attack ratio stays near 58.5: 613 × 58.5 ≈ 35860 against 35879
        // stored.
        data.attack                = 613;
        data.hp                    = 35879;
        data.gainExp               = 2988;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        // From here on every row repeats 0.7. Changing attackProb for high levels means editing
        // each of the fifty rows from 11 to 60.
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 12;
        data.attack                = 613;
        data.hp                    = 35879;
        data.gainExp               = 3185;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 13;
        data.attack                = 613;
        data.hp                    = 35879;
        data.gainExp               = 3375;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 14;
        // Levels 11 to 15 share attack 613 and hp 35879. gainExp alone climbs, from 2988 to 3738.
        data.attack                = 613;
        data.hp                    = 35879;
        data.gainExp               = 3560;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 15;
        data.attack                = 613;
        data.hp                    = 35879;
        data.gainExp               = 3738;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 16;
        // Level 16 is level 1 times 11 exactly: 80 × 11 = 880 and 4680 × 11 = 51480. That keeps
        // the 58.5 hp-to-attack ratio of the earlier bands.
        data.attack                = 880;
        data.hp                    = 51480;
        data.gainExp               = 3912;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 17;
        data.attack                = 880;
        data.hp                    = 51480;
        data.gainExp               = 4081;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 18;
        data.attack                = 880;
        data.hp                    = 51480;
        data.gainExp               = 4244;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 19;
        // Levels 16 to 20 all use attack 880 and hp 51480, while gainExp goes from 3912 to 4556 in
        // steps that fall from +174 to +154.
        data.attack                = 880;
        data.hp                    = 51480;
        data.gainExp               = 4402;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 20;
        data.attack                = 880;
        data.hp                    = 51480;
        data.gainExp               = 4556;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 21;
        // At level 21 attack rises to 1193 (about ×1.36 over 880) and hp to 73800. The
        // hp-to-attack ratio moves up to about 61.9 (73800 / 1193). This band runs only four rows,
        // levels 21 to 24.
        data.attack                = 1193;
        data.hp                    = 73800;
        data.gainExp               = 4706;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 22;
        data.attack                = 1193;
        data.hp                    = 73800;
        // The gainExp step here is +146. The steps keep narrowing by three to five per level
        // through the twenties, down to +118 at level 30.
        data.gainExp               = 4852;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 23;
        data.attack                = 1193;
        data.hp                    = 73800;
        data.gainExp               = 4993;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 24;
        data.attack                = 1193;
        data.hp                    = 73800;
        data.gainExp               = 5131;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 25;
        // At level 25 attack changes to 1260 while hp stays at the 73800 of levels 21 to 24.
        // Attack 1260 then holds through level 30.
        data.attack                = 1260;
        data.hp                    = 73800;
        data.gainExp               = 5265;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 26;
        data.attack                = 1260;
        data.hp                    = 73344;
        data.gainExp               = 5396;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 27;
        data.attack                = 1260;
        data.hp                    = 73344;
        data.gainExp               = 5523;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 28;
        data.attack                = 1260;
        data.hp                    = 73344;
        data.gainExp               = 5647;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 29;
        data.attack                = 1260;
        data.hp                    = 73344;
        data.gainExp               = 5768;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 30;
        data.attack                = 1260;
        data.hp                    = 73344;
        data.gainExp               = 5886;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 31;
        // Level 31 holds the sharpest attack jump in the table, 1260 to 3659 (about ×2.9), while
        // hp rises only from 73344 to 76384 (about ×1.04). From this row hp is roughly 21 times
        // attack, no longer about 58 times.
        data.attack                = 3659;
        data.hp                    = 76384;
        // gainExp reaches exactly 6000 at level 31, a step of +114 from level 30. The steps keep
        // narrowing every row until the +93 step at level 40.
        data.gainExp               = 6000;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 32;
        data.attack                = 3659;
        data.hp                    = 76384;
        data.gainExp               = 6112;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 33;
        // Attack rises from 3659 to 3824 at level 33 (+165, about 4.5%), while hp holds at 76384
        // for all of levels 31 to 35. That brings hp to just under 20 times attack (76384 / 3824 ≈
        // 19.97).
        data.attack                = 3824;
        data.hp                    = 76384;
        data.gainExp               = 6222;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 34;
        data.attack                = 3824;
        data.hp                    = 76384;
        data.gainExp               = 6329;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 35;
        data.attack                = 3824;
        data.hp                    = 76384;
        data.gainExp               = 6432;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 36;
        data.attack                = 4200;
        // Level 36 moves to round values, attack 4200 and hp 80000 (ratio ≈ 19.05). Both hold
        // through level 39, and hp stays at 80000 through level 40 as well.
        data.hp                    = 80000;
        data.gainExp               = 6534;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 37;
        data.attack                = 4200;
        data.hp                    = 80000;
        data.gainExp               = 6634;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 38;
        data.attack                = 4200;
        data.hp                    = 80000;
        data.gainExp               = 6731;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 39;
        data.attack                = 4200;
        data.hp                    = 80000;
        data.gainExp               = 6826;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 40;
        // Only attack changes from level 39 to level 40 (4200 to 4355, +155). With hp still 80000,
        // level 40 has the lowest hp-to-attack ratio in the table, about 18.4.
        data.attack                = 4355;
        data.hp                    = 80000;
        data.gainExp               = 6919;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 5.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 41;
        // Level 41 sets attack 4500 and hp 90000, exactly 1 to 20, and doubles armor to 10.0. Its
        // gainExp step is +138, after +93 at level 40, which ends the long run of shrinking reward
        // steps; from here the steps grow again.
        data.attack                = 4500;
        data.hp                    = 90000;
        data.gainExp               = 7057;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        // Armor stays 10.0 in every row from 41 to 60, so it is the last column to stop changing.
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 42;
        // From level 42 to 60, attack, hp and gainExp each grow by about 2% per row instead of in
        // flat bands. For example 5571 × 1.02 ≈ 5682 against 5683 stored, so the stored values do
        // not follow one exact formula and must be checked row by row.
        data.attack                = 5571;
        // The jump into level 42 is larger than the 2% steps after it: attack goes from 4500 to
        // 5571 (×1.24) and hp from 90000 to 113044 (×1.26).
        data.hp                    = 113044;
        data.gainExp               = 7199;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 43;
        data.attack                = 5683;
        // hp stays close to 20.29 times attack in every row from 42 to 60. For example 113044 /
        // 5571 ≈ 20.29 and 161454 / 7957 ≈ 20.29, so editing one column alone breaks that ratio.
        data.hp                    = 115304;
        // gainExp steps now widen as the level rises: +143 at level 43, +147 at 44 and +150 at 45,
        // reaching +201 at level 60.
        data.gainExp               = 7342;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 44;
        data.attack                = 5796;
        data.hp                    = 117611;
        data.gainExp               = 7489;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 45;
        // Attack steps also widen slowly: +112 at level 43, +113 at 44 and +116 here, up to +156
        // at level 60, each about 2% of the value before it.
        data.attack                = 5912;
        data.hp                    = 119963;
        data.gainExp               = 7639;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 46;
        data.attack                = 6031;
        // hp steps widen the same way, from +2260 at level 43 to +3166 at level 60. This row's
        // 122362 is 119963 + 2399.
        data.hp                    = 122362;
        data.gainExp               = 7792;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 47;
        data.attack                = 6151;
        data.hp                    = 124809;
        data.gainExp               = 7948;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 48;
        data.attack                = 6274;
        data.hp                    = 127305;
        // 7948 × 1.02 ≈ 8106.96, which matches the stored 8107 for level 48.
        data.gainExp               = 8107;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 49;
        data.attack                = 6400;
        data.hp                    = 129852;
        data.gainExp               = 8269;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 50;
        // Level 50 is a row where the 2% growth lands almost exactly: 6400 × 1.02 = 6528 and
        // 129852 × 1.02 ≈ 132449.
        data.attack                = 6528;
        data.hp                    = 132449;
        data.gainExp               = 8434;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 51;
        data.attack                = 6658;
        data.hp                    = 135098;
        data.gainExp               = 8603;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 52;
        data.attack                = 6791;
        data.hp                    = 137800;
        // 8603 × 1.02 ≈ 8775.06, matching the level 52 reward of 8775.
        data.gainExp               = 8775;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 53;
        data.attack                = 6927;
        data.hp                    = 140556;
        data.gainExp               = 8950;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 54;
        // 6927 × 1.02 ≈ 7065.5, stored as 7066, and 140556 × 1.02 ≈ 143367.1, stored as 143367.
        // Small rounding differences like these run through the whole upper range.
        data.attack                = 7066;
        data.hp                    = 143367;
        data.gainExp               = 9129;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 55;
        data.attack                = 7207;
        data.hp                    = 146234;
        data.gainExp               = 9312;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 56;
        data.attack                = 7351;
        data.hp                    = 149159;
        // 9498 is +186 over level 55's 9312. In this stretch each gainExp step is three or four
        // larger than the one before.
        data.gainExp               = 9498;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 57;
        data.attack                = 7498;
        data.hp                    = 152142;
        data.gainExp               = 9688;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 58;
        data.attack                = 7648;
        data.hp                    = 155185;
        data.gainExp               = 9882;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        data.level                 = 59;
        data.attack                = 7801;
        data.hp                    = 158288;
        // gainExp first passes 10000 here at 10080. Levels 59 and 60 are the only rows with
        // five-digit rewards.
        data.gainExp               = 10080;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        _mobLevelDataList.Add(data);

        data = new MobLevelData();
        // Level 60 is the last row, and its level has to stay equal to the literal key passed to
        // _table.Add below. Adding a level 61 row would need that key changed by hand.
        data.level                 = 60;
        // The last row ends at attack 7957, hp 161454 and gainExp 10281. That is roughly 99 times
        // the attack, 34.5 times the hp and 17.2 times the gainExp of level 1.
        data.attack                = 7957;
        data.hp                    = 161454;
        data.gainExp               = 10281;
        data.attackSpeedRate       = 1.0f;
        data.moveSpeed             = 3.0f;
        data.critProb              = 0.01f;
        data.attackProb            = 0.7f;
        data.rangeAttackProb       = 0.5f;
        data.specialAttackProb     = 0.2f;
        data.attackDelayRate       = 1.0f;
        data.decisionInterval      = 1.5f;
        data.chanceToHit           = 0.0f;
        data.armor                 = 10.0f;
        data.timeEarned            = 0.0f;
        data.blockProb             = 0.0f;
        // This final Add has to run before ToArray, or level 60 would be missing from the stored
        // array.
        _mobLevelDataList.Add(data);

        // The key 60 is a literal, not taken from the last row's level or from the list count;
        // both are 60 here and have to be kept equal by hand. ToArray copies the sixty rows into a
        // new array, so a later Clear of _mobLevelDataList leaves the stored rows in place.
        _table.Add(60, _mobLevelDataList.ToArray());
    }
}
