/*
 * Keeps one save set in memory for a game: player settings in CustomPlayerPrefs, and a
 * JDSaveData_v1 read from an encrypted file, plus one selected character whose combat stats are
 * derived here. LoadGameData (or SetSaveData) must run before SelectChar. SelectChar caches the
 * character and its class base stats and calls RecalculateAllStats, which folds level, equipped
 * items and passive skills into the static stat fields read through the properties. Gold, gem and
 * battlePoint stay encoded by _memEnc while in memory; saveGameData decodes them, serializes,
 * encrypts, swaps files through a temp and a backup, then encodes them again. Mutators set _dirty,
 * and Flush writes only when it is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using obritia.Game;
using ProtoBuf.Meta;
using obritia.Shop;

namespace PridaRix
{
    /// <summary>
    /// All members are static, so each process has one save set, one selected character and one set
    /// of derived stats, shared by every caller.
    /// </summary>
    public class ZensaDexData
    {
        public static String _install_id = null;
        public static uint _dataVer = 1;
        public static uint _dataChecksum = 0;
        /// <summary>
        /// Holds the whole save. After load, gold, gem and battlePoint in it are encoded values,
        /// not plain amounts; use the Gold, Gem and BP properties rather than the raw fields.
        /// </summary>
        private static JDSaveData_v1 _saveData = new JDSaveData_v1();
        const uint _initialGold = 500;
        const uint _initialGem = 5;
        /// <summary>
        /// Turns _saveData into a stream in saveGameData and back into a JDSaveData_v1 in
        /// LoadGameData.
        /// </summary>
        private static MessageSerializer _serializer = new MessageSerializer();
        /// <summary>
        /// Set by every mutator; saveGameData writes the file only while this is true and clears it
        /// before writing.
        /// </summary>
        private static bool _dirty = false;
        /// <summary>
        /// Set at the start of LoadGameData so later calls return at once; revertGameData clears it
        /// again so the restored backup can be loaded.
        /// </summary>
        private static bool _inited = false;
        /// <summary>
        /// Main save path. saveGameData also uses this path with ".tmp" and ".bak" added, and
        /// revertGameData restores from the ".bak" copy.
        /// </summary>
        private static string _gameDataFilePath = Application.persistentDataPath + "/data.jd";
        /// <summary>
        /// Slot of the selected character; 0 means none is selected. It is persisted under the
        /// "slot_no" preference.
        /// </summary>
        private static uint _selSlotNo = 0;
        /// <summary>
        /// Entry of _saveData.chars for _selSlotNo; most per-character members dereference it
        /// without a null check, so a character must be selected before they run.
        /// </summary>
        private static JDSaveData_v1.PerCharData _selCharData = null;
        /// <summary>
        /// Encodes and decodes the three currency fields of _saveData; encodeMemory and
        /// decodeMemory must stay paired so a value is never encoded twice.
        /// </summary>
        private static SimpleMemoryEncoder _memEnc = new SimpleMemoryEncoder();
        /// <summary>
        /// Class base stats set by SelectChar; RecalculateAllStats multiplies its attUnit and
        /// defUnit by level.
        /// </summary>
        private static TorchRaceContext.BaseStat _baseStat = null;
        /// <summary>
        /// Crit chance scaled by 100: RecalculateAllStats stores 0.05 as 5.
        /// </summary>
        private static float _critPer100 = 0.0f;
        private static float _critDmg = 0.0f;
        private static float _weaponMinAttack = 0.0f;
        private static float _weaponMaxAttack = 0.0f;
        private static float _charAttack = 0.0f;
        private static float _charArmor;
        private static float _totalArmor = 0.0f;
        /// <summary>
        /// Multiplier applied only by the TotalArmor getter; RecalculateAllStats never resets it,
        /// so a value set through ArmorFactor persists across recalculations.
        /// </summary>
        private static float _armorFactor = 1.0f;
        private static uint _armorHair = 0;
        private static uint _armorBody = 0;
        private static uint _armorGloves = 0;
        private static uint _armorBoots = 0;
        private static float _dodgePer100 = 0.0f;
        private static uint _maxHp = 0;
        private static uint _maxMp = 0;
        private static float _addMpRegenRate = 0;
        private static uint _addXp = 0;
        private static float _dropGoldQuantityPer = 0.0f;
        private static float _dropMagicItemPer = 0.0f;
        private static uint _fireResist = 0;
        private static uint _poisonResist = 0;
        private static uint _iceResist = 0;
        private static float _attackSpeedRate = 0;
        private static float _addPotionPer = 0.0f;
        private static int _rageDecReqCount = 0;
        private static float _rageAddDuration = 0;
        
        /// <summary>
        /// These stay null unless an equipped weapon carries the matching resist option;
        /// RecalculateAllStats resets them to null before rebuilding.
        /// </summary>
        private static PridaRix.ZensaDexData.ElementalAttack _fireAttack = null;
        private static PridaRix.ZensaDexData.ElementalAttack _poisonAttack = null;
        private static PridaRix.ZensaDexData.ElementalAttack _iceAttack = null;
        
        /// <summary>
        /// Chance and strength of an elemental hit; RecalculateAllStats sets _applyProb to 1 and
        /// _applyRate to a fraction between 0 and just under 1.
        /// </summary>
        public class ElementalAttack
        {
	        public float _applyProb;
	        public float _applyRate;
            public ElementalAttack()
            {
                _applyProb = 0.0f;
                _applyRate = 0.0f;
            }
        }

        /// <summary>
        /// Reused by GetSelCharStageInfos on every call, so a returned dictionary is cleared and
        /// refilled by the next call.
        /// </summary>
        private static Dictionary<uint, JDSaveData_v1.PerStageInfo> _tempStageTable = new Dictionary<uint, JDSaveData_v1.PerStageInfo>();
        /// <summary>
        /// Outcome codes of LoadGameData; SetGameDataError stores one for later display.
        /// </summary>
        public enum GameDataError
        {
            e_OK = 0,
            e_CannotOpen,
            e_DeserializeFailed,
            e_InvalidHashCode,
            e_RevertDataFailed,
            e_OutOfMemory
        }
        
        /// <summary>
        /// Recorded error and its two text parts; GetGameDataErrorString joins the texts with " /
        /// ".
        /// </summary>
        private static GameDataError _lastDataError = GameDataError.e_OK;
        private static string _errorString1 = String.Empty;
        private static string _errorString2 = String.Empty;
        
        /// <summary>
        /// Language index persisted under "lang"; 0 is returned when nothing was stored.
        /// </summary>
        public static int Settings_Lang
        {
            set
            {
                CustomPlayerPrefs.SetInt("lang", value);
            }
            get
            {
                return CustomPlayerPrefs.GetInt("lang", 0);
            }
        }

        public static bool Settings_BgSound
        {
            set
            {
                CustomPlayerPrefs.SetBool("bg_sound", value);
            }
            get
            {
                return CustomPlayerPrefs.GetBool("bg_sound", true);
            }
        }

        public static bool Settings_EffectSound
        {
            set
            {
                CustomPlayerPrefs.SetBool("effect_sound", value);
            }
            get
            {
                return CustomPlayerPrefs.GetBool("effect_sound", true);
            }

        }

        public static bool Settings_PushNoti
        {
            set
            {
                CustomPlayerPrefs.SetBool("push_noti", value);
            }
            get
            {
                return CustomPlayerPrefs.GetBool("push_noti", true);
            }
        }
        
        /// <summary>
        /// Server index under "server_id"; -1 is returned until findServerZone or a caller stores
        /// one.
        /// </summary>
        public static int Settings_Server
        {
            set
            {
                CustomPlayerPrefs.SetInt("server_id", value);
            }
            get
            {
                return CustomPlayerPrefs.GetInt("server_id", -1);
            }
        }
        
        public static bool Settings_ActionCamera
        {
            set
            {
                CustomPlayerPrefs.SetBool("action_cam", value);
            }
            get
            {
                return CustomPlayerPrefs.GetBool("action_cam", false);
            }
        }
        
        public static bool Settings_ShowChat
        {
            set
            {
                CustomPlayerPrefs.SetBool("show_chat", value);
            }
            get
            {
                return CustomPlayerPrefs.GetBool("show_chat", true);
            }
        }
        
        /// <summary>
        /// Persisted as an int under "graphic"; setting it also applies the quality at once.
        /// </summary>
        public static TorchQualitySetting.Quality Settings_GraphicQuality
        {
            set
            {
                CustomPlayerPrefs.SetInt("graphic", (int)value);
                TorchQualitySetting.Instance.SetQuality(value);
            }
            get
            {
                int quality = -1;
                quality = CustomPlayerPrefs.GetInt("graphic", -1);
                // -1 means nothing stored yet: the detected quality is used and saved, so
                // detection runs only on the first read.
                if (quality == -1) 
                {
                    quality = (int)TorchQualitySetting.Instance.CheckQuality();
                    CustomPlayerPrefs.SetInt("graphic", quality);
                }
                return (TorchQualitySetting.Quality)quality;
            }
        }

        /// <summary>
        /// Writes pending preference changes; the setters above only stage them.
        /// </summary>
        public static void FlushSettings()
        {
            CustomPlayerPrefs.Flush();
        }
        
        /// <summary>
        /// Returns the cached 32-character id, loading it from preferences or creating a fresh
        /// install on first call.
        /// </summary>
        public static String GetInstallId()
        {
            // 이전에 설치되었던 적이 있으면, 이전 데이타를 지운다.
            if(_install_id == null || _install_id.Length != 32 ) {
                // The cached value was empty or malformed, so it is reloaded from preferences
                // before deciding this is a new install.
                _install_id = CustomPlayerPrefs.GetString("install_id");
                if( _install_id == null || _install_id.Length != 32 ) {
                    // A new install wipes every preference, including settings, slot number,
                    // tutorial phase and the "accbase" flag.
                    CustomPlayerPrefs.DeleteAll();
                    // The default Guid string has 36 characters with 4 hyphens, so removing them
                    // gives exactly the 32 characters the length check above expects.
                    _install_id = System.Guid.NewGuid().ToString().Replace("-", String.Empty);
                    // Order matters: the server is picked and the id stored before fresh data is
                    // built and written; saveGameData writes only because initGameData sets
                    // _dirty.
                    findServerZone();
                    saveMetaData();
                    initGameData();
                    saveGameData();
                }
            }
            
            return _install_id; 
        }
        
        /// <summary>
        /// In account mode the account id is returned; otherwise RalratiaManager's UUID, the same
        /// value getCryptoKey builds the file key from.
        /// </summary>
        public static String GetUUID()
        {
            if (IsAccountBased()) {
                return AccountManager.Instance.Id;
            }
        	return RalratiaManager.Instance.GetUUID();
        }
        
        /// <summary>
        /// Reads the whole save file and returns a stream of its decrypted bytes at position 0, or
        /// null after any exception, with errorString set and isOutOfMemory marking an
        /// out-of-memory failure.
        /// </summary>
        private static MemoryStream readGameDataToMemoryStream(ref String errorString, ref bool isOutOfMemory)
        {
            MemoryStream memStream = new MemoryStream();
            try {
                FileStream fileStream = File.OpenRead(_gameDataFilePath);
                // The buffer is sized to the file and filled in one Read call; the length is cast
                // to int, so the file must fit in an int.
                memStream.SetLength(fileStream.Length);
                fileStream.Read(memStream.GetBuffer(), 0, (int)fileStream.Length);
                memStream.Position = 0;
                TorchLogger.Log("readGameDataToMemoryStream: load data.jd [file size=" + fileStream.Length + "]" +
                                             "[ms size=" + memStream.Length + "]" + 
                                             "[ms_buf size=" + memStream.GetBuffer().Length + "]");
                fileStream.Close();
                
                int decSize = 0;
                // decSize reports how many bytes of decGameData are valid, and only that many are
                // copied into the new stream.
                byte[] decGameData = AESCrypto.DecryptString(memStream.ToArray(), getCryptoKey(), ref decSize);
                memStream = new MemoryStream();
                memStream.Write(decGameData, 0, decSize);
                memStream.Position = 0;
                
                return memStream;
            }
            catch (System.OutOfMemoryException e) {
                isOutOfMemory = true;
                errorString = e.Message;
                return null;
            }
            catch (System.Exception e) {
                TorchLogger.Log("readGameDataToMemoryStream: exception " + e.Message);
                errorString = e.Message;
                return null;
            }
        }
        
        /// <summary>
        /// Loads the save once per process; a failed load may restore the backup and return an
        /// error, after which the caller can call again to load the restored file.
        /// </summary>
        public static GameDataError LoadGameData(ref String errorString)
        {
            // After the first call, including a failed one that could not revert, this returns
            // e_OK without reading, leaving _saveData as it is.
            if (_inited) {
                return GameDataError.e_OK;
            }
            _inited = true;
            
            bool isOutOfMemory = false;
            MemoryStream memStream = readGameDataToMemoryStream(ref errorString, ref isOutOfMemory);
            // A missing, unreadable or empty file all take this path.
            if (memStream == null || memStream.Length == 0) {
            	// Out of memory quits the application and keeps both files untouched, since
            	// reverting would delete the main file.
            	if (isOutOfMemory) {
            		// 메모리 부족에 의한 익셉션일 경우에는 데이터를 날리지 않는다.
                    Application.Quit();
            		return GameDataError.e_OutOfMemory;
            	}
            	
                TorchLogger.Log("LoadGameData: data.jd file open failed");
                // e_CannotOpen means the backup was copied into place and _inited cleared, so a
                // second LoadGameData reads the backup; e_RevertDataFailed means no backup
                // existed.
                if (revertGameData()) {
                    return GameDataError.e_CannotOpen;
                }
                else {
                    return GameDataError.e_RevertDataFailed;
                }
            }
            JDSaveData_v1 data = null;
            try
            {
                // Decryption with a wrong key or a damaged file can still yield bytes; a failure
                // here takes the same revert path as an unreadable file.
                data = _serializer.Deserialize(memStream, null, typeof(JDSaveData_v1)) as JDSaveData_v1;
            }
            catch (System.Exception)
            {
                TorchLogger.Log("LoadGameData: data file is corrupted!! -> initialize game data...");
                if (revertGameData()) {
                    return GameDataError.e_DeserializeFailed;
                }
                else {
                    return GameDataError.e_RevertDataFailed;
                }
            }

            _saveData = data;
            // The file holds plain currency amounts because saveGameData decodes them before
            // writing, so they are encoded here on arrival.
            encodeMemory();
            // Restores the last selected slot; if no character has that slot, the selection falls
            // back to 0.
            _selSlotNo = (uint)CustomPlayerPrefs.GetInt("slot_no", 0);
            if (_selSlotNo > 0) {
                if (!SelectChar(_selSlotNo)) {
                    _selSlotNo = 0;
                }
            }
            return GameDataError.e_OK;
        }
        
        /// <summary>
        /// Turns the three encoded currency fields back into plain values; calling it on already
        /// plain values would corrupt them, so it must only follow encodeMemory.
        /// </summary>
        public static void decodeMemory()
        {
            _saveData.gold = _memEnc.Decode(_saveData.gold);
            _saveData.gem = _memEnc.Decode(_saveData.gem);
            _saveData.battlePoint = _memEnc.Decode(_saveData.battlePoint);
        }

        /// <summary>
        /// Encodes the three currency fields in place; called after every load or replacement of
        /// _saveData and after each save.
        /// </summary>
        public static void encodeMemory()
        {
            _saveData.gold = _memEnc.Encode(_saveData.gold);
            _saveData.gem = _memEnc.Encode(_saveData.gem);
            _saveData.battlePoint = _memEnc.Encode(_saveData.battlePoint);
        }

        public static int GetCharCount() 
        {
            return _saveData.chars.Count;
        }

        /// <summary>
        /// Linear search by slot; returns the first match or null when no character has that slot.
        /// </summary>
        public static JDSaveData_v1.PerCharData GetCharData(uint slotNo)
        {
            foreach (JDSaveData_v1.PerCharData charData in _saveData.chars)
            {
                if (charData.slotNo == slotNo)
                {
                    return charData;
                }
            }

            return null;
        }

        /// <summary>
        /// Same as GetCharData but matches charNo, which in account mode comes from the caller of
        /// CreateChar.
        /// </summary>
        public static JDSaveData_v1.PerCharData GetCharDataByCharNo(uint charNo)
        {
            foreach (JDSaveData_v1.PerCharData charData in _saveData.chars)
            {
                if (charData.charNo == charNo)
                {
                    return charData;
                }
            }

            return null;
        }

        // slotNo == 0 이면 , 로컬데이터에 저장된 값을 선택함.
        public static bool SelectChar(uint slotNo)
        {
            // Slot 0 re-reads the stored "slot_no"; a stored 0 means nothing to select and returns
            // false without changing _selCharData.
            if (slotNo == 0)
            {
                _selSlotNo = (uint)CustomPlayerPrefs.GetInt("slot_no", 0);
                if (_selSlotNo == 0)
                {
                    return false;
                }
                slotNo = _selSlotNo;
            }

            // On a miss the previous selection and stats are left as they were and false is
            // returned.
            foreach (JDSaveData_v1.PerCharData charData in _saveData.chars)
            {
                if (charData.slotNo == slotNo)
                {
                    _selSlotNo = slotNo;
                    _selCharData = charData;
                    // Base stats must be set before RecalculateAllStats, which reads them.
                    _baseStat = JDLevelUpTable.GetBaseStat((TorchRaceContext.eRaceID)charData.classType);
                    RecalculateAllStats();
                    return true;
                }
            }

            return false;
        }

        public static JDSaveData_v1.PerCharData GetSelectedCharData()
        {
            return _selCharData;
        }

        public static uint GetSelectedSlotNo()
        {
            return _selSlotNo;
        }

        /// <summary>
        /// Returns 0 when nothing is selected, so 0 cannot be told apart from a class whose value
        /// is 0.
        /// </summary>
        public static uint GetSelCharClassType()
        {
            if (_selCharData != null)
            {
                return _selCharData.classType;
            }
            return 0;
        }

        /// <summary>
        /// Returns the first item of that type in the selected character's list; requires a
        /// selected character.
        /// </summary>
        public static JDSaveData_v1.PerItemInfo GetSelCharItem(TorchItemDef.ItemType itemType)
        {
            foreach (JDSaveData_v1.PerItemInfo itemInfo in _selCharData.items)
            {
                if (itemInfo.itemType == (uint)itemType)
                {
                    return itemInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the position by comparing GetHashCode of each entry with that of the argument,
        /// scanning from index 0; returns -1 when nothing matches.
        /// </summary>
        public static int GetSelCharItemIndex(JDSaveData_v1.PerItemInfo itemInfo)
        {
            int count = _selCharData.items.Count;

            for (int index = 0; index < count; index++)
            {
                if (_selCharData.items[index].GetHashCode() == itemInfo.GetHashCode())
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the selected character's skill with that index, or null; the list is not sorted,
        /// so this is a linear scan.
        /// </summary>
        public static JDSaveData_v1.PerSkillInfo GetSelCharSkill(uint skillIndex) 
        {
            foreach (JDSaveData_v1.PerSkillInfo skillInfo in _selCharData.skills)
            {
                if (skillInfo.skillIndex == skillIndex)
                {
                    return skillInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes only the first skill with that index; it does not set _dirty or recalculate
        /// stats.
        /// </summary>
        public static void DelSelCharSkill(uint skillIndex) 
        {
            JDSaveData_v1.PerSkillInfo skillInfo = null;
            foreach (JDSaveData_v1.PerSkillInfo perSkillInfo in _selCharData.skills)
            {
                if (perSkillInfo.skillIndex == skillIndex)
                {
                    skillInfo = perSkillInfo;
                    break;
                }
            }
            
            if (skillInfo != null)
            {
                _selCharData.skills.Remove(skillInfo);
            }
        }
        
        /// <summary>
        /// Adds a level-1 skill to the selected character and marks data dirty; it does not
        /// recalculate stats, so callers adding a passive skill do that themselves.
        /// </summary>
        private static void AddNewSkill(uint skillIndex, bool equipNow)
        {
            JDSaveData_v1.PerSkillInfo skillInfo = new JDSaveData_v1.PerSkillInfo();
            skillInfo.skillIndex = skillIndex;
            skillInfo.skillLevel = 1;
            skillInfo.equiped = equipNow;
            _selCharData.skills.Add(skillInfo);
            SetDirty();
        }

        /// <summary>
        /// Adds the skill only if the selected character lacks it; an existing skill keeps its
        /// level and equipped state.
        /// </summary>
        public static void SaveAutoLearnedSkill(uint skillIndex, bool equipNow)
        {
            foreach (JDSaveData_v1.PerSkillInfo perSkillInfo in _selCharData.skills)
            {
                if (perSkillInfo.skillIndex == skillIndex)
                {
                    return;       //이미 존재하는 스킬이므로 아무 처리도 하지 않고 넘어감
                }
            }

            //존재하지 않는 스킬이므로 신규로 추가함
            AddNewSkill(skillIndex, equipNow);
        }

        /// <summary>
        /// Learns a new skill at level 1 or raises an existing one by exactly one level; returns
        /// false when the level does not fit or no table data exists.
        /// </summary>
        public static bool LearnSkill(uint skillIndex, uint skillLevel)
        {
            JDSaveData_v1.PerSkillInfo skillInfo = GetSelCharSkill(skillIndex);
            if (skillInfo == null)
            {
                // A skill not yet known can only be learned at level 1.
                if (skillLevel != 1)
                {
                    return false;
                }

                // 신규 스킬 학습 시도일 때 데이터를 읽어서 검증을 한다.
                else if (skillIndex > 1000)
                {
                    // Indexes above 1000 are passive skills, validated against the passive table
                    // and always added as equipped.
                    PassiveSkillLevelData levelData = TorchSkillLevelTable.GetPassiveSkillLevelData(skillIndex, 1u);
                    if (levelData == null)
                    {
                        return false;
                    }
                    
                    AddNewSkill(skillIndex, true);
                }
                else
                {
                    // Active skills are looked up per class; whether the new skill starts equipped
                    // comes from the table's AutoLearn flag.
                    SkillLevelData levelData = TorchSkillLevelTable.GetSkillLevelData((TorchRaceContext.eRaceID)_selCharData.classType, skillIndex, 1u);
                    if (levelData == null)
                    {
                        return false;
                    }

                    AddNewSkill(skillIndex, levelData.AutoLearn);
                }
            }
            else
            {
                // The request must be exactly one above the current level: at level 3 only 4
                // passes. Level 0 wraps the uint to 4294967295 after subtracting 1 and fails.
                if (skillLevel - 1 != skillInfo.skillLevel)
                {
                    return false;
                }
                
                skillInfo.skillLevel++;
                SetDirty();
            }

            // Only passive skills feed RecalculateAllStats, so only they trigger it.
            if (skillIndex > 1000)
            {
                RecalculateAllStats();
            }
            
            return true;
        }

        /// <summary>
        /// Adds an item to the selected character; returns true only when a new entry with a fresh
        /// serial is created, false when the type is unknown or the count was merged into an
        /// existing stack.
        /// </summary>
        public static bool AddSelCharItem(JDSaveData_v1.PerItemInfo itemInfo, bool setNewMark=false)
        {
            TorchItemDef.ItemData itemData = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)(itemInfo.itemType));
            if (itemData == null)
            {
                return false;
            }

            // 겹치기를 할 수 있으면
            if (itemData.maxStackSize > 1)
            {
                // Stackable types merge into the first entry of the same type by adding
                // stackCount; the incoming itemInfo is then not stored.
                JDSaveData_v1.PerItemInfo existingItemInfo = GetSelCharItem((TorchItemDef.ItemType)itemInfo.itemType);
                if (existingItemInfo != null)
                {
                    existingItemInfo.stackCount += itemInfo.stackCount;
                    if (setNewMark && _selCharData.newItemSerials.Contains(existingItemInfo.serial) == false) {
                        _selCharData.newItemSerials.Add(existingItemInfo.serial);
                    }
                    _dirty = true;
                    // False here means merged, not failed; callers must not treat it as an error.
                    return false;
                }
            }

            // Post-increment: with curItemSerial at 7 the item gets serial 7 and the counter
            // becomes 8, so serials are unique within one save.
            itemInfo.serial = _saveData.curItemSerial++;
            _selCharData.items.Add(itemInfo);
            if (setNewMark) {
                _selCharData.newItemSerials.Add(itemInfo.serial);
            }
            _dirty = true;
            return true;
        }

        /// <summary>
        /// Removes the first item of the given type and returns at once, so the list is not
        /// iterated after it changes.
        /// </summary>
        public static bool RemoveSelCharItem(uint itemType)
        {
            foreach (JDSaveData_v1.PerItemInfo itemInfo in _selCharData.items)
            {
                if (itemInfo.itemType == itemType)
                {
                    // Removing an equipped item does not recalculate stats; call
                    // RecalculateAllStats if the change must show.
                    if (_selCharData.items.Remove(itemInfo))
                    {
                        _dirty = true;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes that exact entry by reference equality unless the type overrides Equals; returns
        /// false if it is not in the list.
        /// </summary>
        public static bool RemoveSelCharItem(JDSaveData_v1.PerItemInfo itemInfo)
        {
            if (_selCharData.items.Remove(itemInfo))
            {
                _dirty = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first equipped item whose table entry has the given category; items whose
        /// type is missing from JDItemTable are skipped.
        /// </summary>
        public static JDSaveData_v1.PerItemInfo GetSelCharEquipedItem(TorchItemDef.ItemCategory category)
        {
            foreach (JDSaveData_v1.PerItemInfo itemInfo in _selCharData.items)
            {
                TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
                if (itemData == null)
	            {
                    continue;
	            }

                if (itemData.category == category && itemInfo.equiped)
                {
                    return itemInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Crit chance scaled by 100, e.g. 5 for 5%.
        /// </summary>
        public static float CritPer
        {
            get { return _critPer100; }
        }

        public static float CharAttack
        {
            get { return _charAttack; }
        }

        /// <summary>
        /// A fresh random value between the weapon's min and max on each read.
        /// </summary>
        public static float WeaponRandomAttack
        {
            get { return UnityEngine.Random.Range(_weaponMinAttack, _weaponMaxAttack); }
        }

        public static float WeaponMinAttack
        {
            get { return _weaponMinAttack; }
        }

        public static float WeaponMaxAttack
        {
            get { return _weaponMaxAttack; }
        }

        /// <summary>
        /// Character attack plus the weapon's midpoint: 22 base with a 10 to 20 weapon gives 22 +
        /// 15 = 37.
        /// </summary>
        public static float TotalAverageAttack
        {
            get { return _charAttack + (WeaponMinAttack + WeaponMaxAttack) / 2; }
        }

        public static float CharArmor
        {
            get { return _charArmor; }
        }

        /// <summary>
        /// Item and skill armor from RecalculateAllStats times the external ArmorFactor: 60 with
        /// factor 0.5 reads as 30.
        /// </summary>
        public static float TotalArmor
        {
            get { return _totalArmor * _armorFactor; }
        }

        public static uint ArmorHair
        {
            get { return _armorHair; }
        }

        public static uint ArmorBody
        {
            get { return _armorBody; }
        }

        public static uint ArmorGloves
        {
            get { return _armorGloves; }
        }

        public static uint ArmorBoots
        {
            get { return _armorBoots; }
        }

        /// <summary>
        /// Read only by TotalArmor; RecalculateAllStats leaves it unchanged.
        /// </summary>
        public static float ArmorFactor
        {
            get { return _armorFactor; }
            set { _armorFactor = value; }
        }

        public static float DodgePer
        {
            get { return _dodgePer100; }
        }

        public static float CritDmg
        {
            get { return _critDmg; }
        }

        /// <summary>
        /// Stored as uint and returned as float, like MaxMP.
        /// </summary>
        public static float MaxHP
        {
            get { return _maxHp; }
        }

        public static float MaxMP
        {
            get { return _maxMp; }
        }

        public static float AddMPRegenRate
        {
            get { return _addMpRegenRate; }
        }

        public static uint AddXP
        {
            get { return _addXp; }
        }

        public static float DropGoldQuantityPer
        {
            get { return _dropGoldQuantityPer; }
        }

        public static float DropMagicItemPer
        {
            get { return _dropMagicItemPer; }
        }

        public static uint FireResist
        {
            get { return _fireResist; }
        }

        public static uint PoisonResist
        {
            get { return _poisonResist; }
        }

        public static uint IceResist
        {
            get { return _iceResist; }
        }

        /// <summary>
        /// Null when no equipped weapon carries a fire option; callers must check before reading
        /// its fields.
        /// </summary>
        public static PridaRix.ZensaDexData.ElementalAttack FireAttack
        {
            get {
                    return _fireAttack;
                }
        }
            
        public static PridaRix.ZensaDexData.ElementalAttack PoisonAttack
        {
            get {
                    return _poisonAttack;
                }
        }
                
        public static PridaRix.ZensaDexData.ElementalAttack IceAttack
        {
            get {
                    return _iceAttack;
                }
        }

        public static float AttackSpeedRate
        {
            get { return _attackSpeedRate; }
        }

        public static float AddPotionPer
        {
            get { return _addPotionPer; }
        }

        public static int DecRageReqCount
        {
            get { return _rageDecReqCount; }
        }
        
        public static float AddRageDuration
        {
            get { return _rageAddDuration; }
        }
        
        /// <summary>
        /// Rebuilds every derived stat from scratch for the selected character: level-based
        /// defaults first, then each equipped item's base values and options, then passive skills.
        /// It needs _selCharData and _baseStat set, which SelectChar ensures.
        /// </summary>
        public static void RecalculateAllStats()
        {
            // Level 1 gives 5; level 11 gives (0.05 + 10 * 0.002) * 100 = 7.
            _critPer100 = (0.05f + (Level - 1) * 0.002f) * 100f;
            _critDmg = 2f;
            // Level 5 with attUnit 3 gives 10 + 3 * 4 = 22.
            _charAttack = 10f + _baseStat.attUnit * (Level - 1);
            _weaponMinAttack = 0;
            _weaponMaxAttack = 0;
            // _charArmor reflects only level; equipment and skills add to _totalArmor, which
            // starts from it.
            _charArmor = 1f + _baseStat.defUnit * (Level - 1);
            _totalArmor = _charArmor;
            _armorHair = 0;
            _armorBody = 0;
            _armorGloves = 0;
            _armorBoots = 0;
            // Level 10 gives 10 * 0.002 * 100 = 2.
            _dodgePer100 = Level * 0.002f * 100f;
            // Max HP and MP start from the level table; item options and skills add to them below.
            _maxHp = JDLevelUpTable.GetMaxHp((TorchRaceContext.eRaceID)_selCharData.classType, Level);
            _maxMp = JDLevelUpTable.GetMaxMp((TorchRaceContext.eRaceID)_selCharData.classType, Level);
            _addMpRegenRate = 0;
            _addXp = 0;
            // Gold quantity is a multiplier starting at 1, raised by options and skills.
            _dropGoldQuantityPer = 1f;
            _dropMagicItemPer = 0.015f;
            _fireResist = 0;
            _poisonResist = 0;
            _iceResist = 0;
            _fireAttack = null;
            _poisonAttack = null;
            _iceAttack = null;
            _attackSpeedRate = 1.0f;
            _addPotionPer = 0.0f;
            _rageDecReqCount = 0;
            _rageAddDuration = 0;
            
            // Items are handled in list order; where values are assigned rather than added, the
            // last equipped item wins.
            foreach (JDSaveData_v1.PerItemInfo itemInfo in _selCharData.items)
            {
                if (itemInfo.equiped == false) continue;

                TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
                if (itemData == null) continue;

                // Weapon min and max are assigned, not added, so a second equipped weapon later in
                // the list replaces the first.
                if (itemData.IsWeapon())
                {
                    _weaponMinAttack = (float)itemInfo.minVal;
                    _weaponMaxAttack = (float)itemInfo.maxVal;
                    // Speeds of 0.01 or less keep the default rate of 1.
                    if (itemData.speed > 0.01f)
                    {
                        _attackSpeedRate = itemData.speed;
                    }
                }

                // Cloth adds its minVal to total armor and also records it per slot; a second item
                // in one slot adds to the total but overwrites that slot's value.
                if (itemData.IsCloth())
                {
                    // This uses the cloth value only; ADD_ARMOR options are added separately
                    // below.
                    _totalArmor += (float)itemInfo.minVal;
                    switch (itemData.category)
                    {
                        case TorchItemDef.ItemCategory.Cloth_Hair:
                            _armorHair = itemInfo.minVal;
                            break;
                        case TorchItemDef.ItemCategory.Cloth_Body:
                            _armorBody = itemInfo.minVal;
                            break;
                        case TorchItemDef.ItemCategory.Cloth_Gloves:
                            _armorGloves = itemInfo.minVal;
                            break;
                        case TorchItemDef.ItemCategory.Cloth_Boots:
                            _armorBoots = itemInfo.minVal;
                            break;
                    }
                }

                // Each option is capped by the matching maximum in the item's table entry before
                // it is applied; locked options are skipped.
                foreach (ItemOption option in itemInfo.options)
                {
                    if (option.locked ) continue;

                    switch ((TorchItemDef.ItemData.OptionName)option.index)
                    {
                        case TorchItemDef.ItemData.OptionName.ADD_CRIT_PER:
                            // Value 30 capped at 20 per-thousand gives 20 / 10 = 2 points of crit.
                            _critPer100 += Mathf.Min(itemData.addCritPer1000, option.val) / 10f;
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_CRIT_DMG_PER:
                            _critDmg += Mathf.Min(itemData.addCritDmgPer1000, option.val) / 1000f;
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_ARMOR:
                            // Armor options are added raw, without scaling.
                            _totalArmor += Mathf.Min(itemData.addArmor, option.val);
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_DODGE_PER:
                            _dodgePer100 += Mathf.Min(itemData.addDodgePer1000, option.val) / 10f;
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_HP:
                            _maxHp += (uint)Mathf.Min(itemData.addHp, option.val);
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_MP:
                            _maxMp += (uint)Mathf.Min(itemData.addMp, option.val);
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_MP_REGEN_PER:
                            // Divided by 100: a value of 50 adds 0.5 to the regen rate.
                            _addMpRegenRate += Mathf.Min(itemData.addMpRegenPer1000, option.val) / 100f;
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_XP:
                            _addXp += (uint)Mathf.Min(itemData.addXp, option.val);
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_GOLD_DROP_PER:
                            // Value 200 with a cap of 300 raises the gold multiplier from 1 to
                            // 1.2.
                            _dropGoldQuantityPer += Mathf.Min(itemData.addGoldDropPer1000, option.val) / 1000f;
                            break;
                        case TorchItemDef.ItemData.OptionName.ADD_MAGIC_ITEM_DROP_PER:
                            _dropMagicItemPer += Mathf.Min(itemData.addMagicItemDropPer1000, option.val) / 1000f;
                            break;
                        case TorchItemDef.ItemData.OptionName.FIRE_RESIST:
                            // On a weapon this option becomes a fire attack instead of resistance;
                            // a later weapon option of the same kind replaces the object.
                            if (itemData.IsWeapon()) {
                                _fireAttack = new ElementalAttack();
                                _fireAttack._applyProb = 1.0f;
                                // Only the value modulo 100 counts: 135 gives 35 / 100 = 0.35 and
                                // 100 gives 0.
                                _fireAttack._applyRate = (((float)option.val) % 100.0f) / 100.0f;
                            } else {
                                _fireResist += (uint)Mathf.Min(itemData.fireResist, option.val);
                            }
                            break;
                        case TorchItemDef.ItemData.OptionName.POISON_RESIST:
                            if (itemData.IsWeapon()) {
                                _poisonAttack = new ElementalAttack();
                                _poisonAttack._applyProb = 1.0f; 
                                _poisonAttack._applyRate = (((float)option.val) % 100.0f) / 100.0f;     
                            } else {
                                _poisonResist += (uint)Mathf.Min(itemData.poisonResist, option.val);
                            }
                            break;
                        case TorchItemDef.ItemData.OptionName.ICE_RESIST:
                            if (itemData.IsWeapon()) {
                                _iceAttack = new  ElementalAttack();
                                _iceAttack._applyProb  = 1.0f;
                                _iceAttack._applyRate = (((float)option.val) % 100.0f) / 100.0f;       
                            } else {
                                _iceResist += (uint)Mathf.Min(itemData.iceResist, option.val);
                            }
                            break;
                    }
                }
            }

            // Only passive skills, index above 1000, affect stats; active skills are skipped.
            foreach (JDSaveData_v1.PerSkillInfo skillInfo in _selCharData.skills)
            {
                // 1000 itself counts as active, matching the check in LearnSkill.
                if (skillInfo.skillIndex <= 1000) continue;

                PassiveSkillLevelData levelData = TorchSkillLevelTable.GetPassiveSkillLevelData(skillInfo.skillIndex, skillInfo.skillLevel);
                if (levelData == null)
                {
                    TorchLogger.LogError(String.Format("[RecalculateAllStats] failed to get passive skill level data - skillIndex {0}, skillLevel {1}", skillInfo.skillIndex, skillInfo.skillLevel));
                    continue;
                }
                
                // Rage effects take the strongest skill, not the sum.
                _rageDecReqCount = Mathf.Max(levelData.DecRageReqCount, _rageDecReqCount);
                _rageAddDuration = Mathf.Max(levelData.AddRageDuration, _rageAddDuration);
                // Crit damage, crit chance, HP, MP, dodge and regen add up across skills.
                _critDmg += levelData.CritDmg1000 / 1000f;
                _critPer100 += levelData.CritPer1000 / 10f;
                _maxHp += (uint)levelData.AddHp;
                _maxMp += (uint)levelData.AddMp;
                _dodgePer100 += levelData.DodgePer1000 / 10f;
                _addMpRegenRate += levelData.MpRegenPer1000 / 100f;

                // Percent bonuses multiply, so skills compound: two skills of 100 each turn a
                // weapon max of 20 into 20 * 1.1 * 1.1 = 24.2.
                float attackRate = 1f + levelData.AttackPer1000 / 1000f;
                _weaponMinAttack *= attackRate;
                _weaponMaxAttack *= attackRate;

                // Resist is truncated to uint after each skill: 15 * 1.1 = 16.5 becomes 16.
                float resistRate = 1f + levelData.ResistPer1000 / 1000f;
                _iceResist = (uint)(_iceResist * resistRate);
                _fireResist = (uint)(_fireResist * resistRate);
                _poisonResist = (uint)(_poisonResist * resistRate);

                _addPotionPer += levelData.PotionPer1000 / 1000f;
                _dropGoldQuantityPer += levelData.AddGoldPer1000 / 1000f;

                // Armor is scaled after all item armor is in, so it applies to cloth and options
                // alike: 50 with two skills of 100 gives 55, then 60.5.
                _totalArmor *= 1.0f + (levelData.ArmorPer1000 / 1000f);
            }
        }

        /// <summary>
        /// Equips an item and updates the character's look. With saveData false only the visual
        /// changes; accessories have no visual and change only when saveData is true.
        /// </summary>
        public static void ChangeParts(JDSaveData_v1.PerItemInfo itemInfo, bool saveData, Transform localPc = null)
        {
            // With no transform given, the local player character is used.
            if (null == localPc)
            {
                localPc = ObjectManager.Instance.GetLocalPC();
            }

            TorchCharacterCustomizer customizer = localPc.GetComponent<TorchCharacterCustomizer>();
            if (null == customizer)
            {
                TorchLogger.LogWarning("there is no character customizer in pc.");
                return; // 여기서 꼬리 막을 필요는 없어보임
            }

            TorchItemDef.ItemData itemData = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            if (itemData == null)
            {
                TorchLogger.LogError("cannot find item type - " + itemInfo.itemType.ToString());
                return;  // 여기서 꼬리 막을 필요는 없어보임
            }

            // Equip runs before the visual update, so stats are recalculated by the time the model
            // changes.
            if (itemData.IsWeapon())
            {
                if (saveData)
                {
                    // Equip always returns true in this class, so these early returns do not
                    // trigger.
                    if (!Equip(itemData, itemInfo))
                    {
                        return;
                    }
                }
                // The weapon model gets the elemental option from the item's options.
                customizer.LoadWeapon(itemData.name, itemData.GetItemElementalOption(itemInfo.options));
            }
            else if (itemData.IsCloth())
            {
                if (saveData)
                {
                    if (!Equip(itemData, itemInfo))
                    {
                        return;
                    }
                }
                customizer.LoadCustomizingPart(itemData);
            }
            else if (itemData.IsAccessary())
            {
                // Accessories change only saved equipment and stats, since there is no part to
                // load.
                if (saveData)
                {
                    if (!Equip(itemData, itemInfo))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gives a new Archer its starting bow and four cloth pieces, all equipped, with stats
        /// taken from JDItemTable.
        /// </summary>
        private static void addArchDefaultItem(JDSaveData_v1.PerCharData charData)
        {
            // 조끼
            JDSaveData_v1.PerItemInfo itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.LightBow01;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            TorchItemDef.ItemData itemData= JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            // Adding 0.5 before the uint cast rounds to nearest: 12.6 becomes 13.1, then 13.
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            // 장갑
            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AR_Hair01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData= JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);
            
            // 바지
            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AR_Body01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData= JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);
            
            // 부츠
            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AR_Gloves01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData= JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);
            
            // 머리
            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AR_Boots01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData= JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);
        }

        /// <summary>
        /// Assassin version of the starting equipment: a weapon and four cloth pieces, all
        /// equipped.
        /// </summary>
        private static void addAssassinDefaultItem(JDSaveData_v1.PerCharData charData)
        {
            JDSaveData_v1.PerItemInfo itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.DualSword01;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AS_Hair01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AS_Body01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AS_Gloves01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.AS_Boots01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);
        }

        /// <summary>
        /// Each class starts with skill index 0 at level 1, equipped.
        /// </summary>
        private static void addAssassinDefaultSkill(JDSaveData_v1.PerCharData charData)
        {
            JDSaveData_v1.PerSkillInfo skillInfo = new JDSaveData_v1.PerSkillInfo();
            skillInfo.skillIndex = 0;
            skillInfo.skillLevel = 1;
            skillInfo.equiped = true;
            charData.skills.Add(skillInfo);
        }

        private static void addArcherDefaultSkill(JDSaveData_v1.PerCharData charData)
        {
            JDSaveData_v1.PerSkillInfo skillInfo = new JDSaveData_v1.PerSkillInfo();
            skillInfo.skillIndex = 0;
            skillInfo.skillLevel = 1;
            skillInfo.equiped = true;
            charData.skills.Add(skillInfo);
        }

        /// <summary>
        /// Berserker version of the starting equipment, built the same way as the other classes.
        /// </summary>
        private static void addBerserkerDefaultItem(JDSaveData_v1.PerCharData charData)
        {
            JDSaveData_v1.PerItemInfo itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.DualClaw01;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.BS_Hair01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.BS_Body01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.BS_Gloves01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);

            itemInfo = new JDSaveData_v1.PerItemInfo();
            itemInfo.itemType = (uint)TorchItemDef.ItemType.BS_Boots01_a;
            itemInfo.stackCount = 1;
            itemInfo.enchantLevel = 0;
            itemInfo.equiped = true;
            itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
            itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
            itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);
            charData.items.Add(itemInfo);
        }

        private static void addBerserkerDefaultSkill(JDSaveData_v1.PerCharData charData)
        {
            JDSaveData_v1.PerSkillInfo skillInfo = new JDSaveData_v1.PerSkillInfo();
            skillInfo.skillIndex = 0;
            skillInfo.skillLevel = 1;
            skillInfo.equiped = true;
            charData.skills.Add(skillInfo);
        }

        /// <summary>
        /// Builds a level-1 character at stage 1 with its class's starting items and skill, or
        /// returns null for any other class. Slot, name, charNo and tower fields are left for
        /// CreateChar.
        /// </summary>
        public static JDSaveData_v1.PerCharData GetDefaultCharData(TorchItemDef.CharClass classType)
        {
            JDSaveData_v1.PerCharData charData = new JDSaveData_v1.PerCharData();

            charData.classType = (uint)classType;
            charData.exp = 0;
            charData.level = 1;
            charData.curStageNo = 1;

            charData.dirtyInven = false;
            charData.dirtySkill = false;

            // Only Assassin, Archer and Berserker are handled.
            if (classType == TorchItemDef.CharClass.Assassin)
            {
                addAssassinDefaultItem(charData);
                addAssassinDefaultSkill(charData);
            }
            else if (classType == TorchItemDef.CharClass.Archer)
            {
                addArchDefaultItem(charData);
                addArcherDefaultSkill(charData);
            }
            else if (classType == TorchItemDef.CharClass.Berserker)
            {
                addBerserkerDefaultItem(charData);
                addBerserkerDefaultSkill(charData);
            }
            else
            {
                // Null signals an unsupported class; CreateChar logs a warning and returns false.
                return null;
            }
            
            return charData;
        }
        
        /// <summary>
        /// Adds a character in a free slot; returns false for a taken slot or an unsupported class.
        /// It does not select the new character.
        /// </summary>
        public static bool CreateChar(uint slotNo, TorchItemDef.CharClass classType, String name, uint charNo)
        {
            // Slots must be unique, since every slot lookup returns the first match.
            foreach (JDSaveData_v1.PerCharData charData in _saveData.chars)
            {
                if (charData.slotNo == slotNo)
                {
                    return false;
                }
            }

            JDSaveData_v1.PerCharData newCharData = GetDefaultCharData(classType);
            if (newCharData == null)
            {
                TorchLogger.LogWarning("not supported class type");
                return false; 
            }

            newCharData.name = name;
            newCharData.slotNo = slotNo;
            // Account mode takes charNo from the caller; otherwise the local counter is used and
            // advanced, so with curCharNo at 3 the new character gets 3 and the counter becomes 4.
            if (IsAccountBased())
            {
                newCharData.charNo = charNo;
            }
            else
            {
                newCharData.charNo = _saveData.curCharNo++;
            }
            newCharData.towerLevel = 0;
            newCharData.towerBestScore = 0;
            // New characters start with 10 tower tries and 20 inventory slots; MaxInvenSize never
            // reports less than 20.
            newCharData.towerRestTryCount = 10;
            newCharData.invenSize = 20;
            newCharData.statistics = new Statistics();
            _saveData.chars.Add(newCharData);
            _dirty = true;
            return true;
        }

        /// <summary>
        /// Removes the character in the slot and returns it, or null; a deleted selected character
        /// clears the selection, so per-character members need a new SelectChar.
        /// </summary>
        public static JDSaveData_v1.PerCharData DeleteChar(uint slotNo)
        {
            foreach (JDSaveData_v1.PerCharData charData in _saveData.chars)
            {
                if (charData.slotNo == slotNo)
                {
                    // Safe to remove here because the method returns before the loop continues.
                    _saveData.chars.Remove(charData);
                    if (_selSlotNo == slotNo)
                    {
                        _selSlotNo = 0;
                        _selCharData = null;
                    }
                    _dirty = true;
                    return charData;
                }
            }
            TorchLogger.Log("DeleteChar: cannot find char slot");
            return null;
        }

        /// <summary>
        /// Inserts an existing character unless its slot is taken or it is null; unlike CreateChar
        /// it does not set _dirty.
        /// </summary>
        public static void AddChar(JDSaveData_v1.PerCharData newCharData)
        {
            if (newCharData == null)
            {
                return;
            }

            foreach (JDSaveData_v1.PerCharData charData in _saveData.chars)
            {
                if (charData.slotNo == newCharData.slotNo)
                {
                    return;
                }
            }

            _saveData.chars.Add(newCharData);
        }

        public static uint GetCharExp()
        {
            if (_selCharData != null)
            {
                return _selCharData.exp;
            }

            return 0;
        }

        /// <summary>
        /// Uses the class enum's name as the string-table key.
        /// </summary>
        public static String GetClassTypeName(uint classType)
        {
            return TorchStringTable.Instance.GetString(((TorchItemDef.CharClass)classType).ToString(), true);
        }

        /// <summary>
        /// Unequips the first equipped item of the same category, equips the given one, marks data
        /// dirty and recalculates stats.
        /// </summary>
        public static bool Equip(TorchItemDef.ItemData itemData, JDSaveData_v1.PerItemInfo itemInfo) 
        {
            // The given item is not checked against the selected character's list; it only has its
            // flag set.
            JDSaveData_v1.PerItemInfo existingInfo = GetSelCharEquipedItem(itemData.category);
            if (existingInfo != null)
            {
                existingInfo.equiped = false;
            }

            itemInfo.equiped = true;
            SetDirty();
            RecalculateAllStats();

            // No failure path exists here; callers' checks on the result never fail.
            return true;
        }

        public static void SetDirty()
        {
            _dirty = true;
        }

        /// <summary>
        /// Writes the install id and slot first, then the save file; the file write is skipped in
        /// account mode or when nothing is dirty.
        /// </summary>
        public static void Flush()
        {
            saveMetaData();
            saveGameData();
        }

        /// <summary>
        /// Plain gold amount; stored encoded. Values above 4,000,000,000 become 0, so a subtraction
        /// that wraps a uint below zero (0 - 1 = 4294967295) leaves 0 gold.
        /// </summary>
        public static uint Gold
        {
            set
            {
                uint val = value;
                if (val > 4000000000)
                {
                    val = 0;
                }
                _saveData.gold = _memEnc.Encode(val);
                _dirty = true;
            }
            get
            {
                // The getter applies the same limit and writes back an encoded 0 if a decoded
                // value is out of range, so a read can set _dirty.
                uint val = _memEnc.Decode(_saveData.gold);
                if (val > 4000000000)
                {
                    val = 0;
                    _saveData.gold = _memEnc.Encode(val);
                    _dirty = true;
                }
                return val;
            }
        }

        /// <summary>
        /// Same encoding and 4,000,000,000 limit as Gold, for gems.
        /// </summary>
        public static uint Gem
        {
            set
            {
                uint val = value;
                if (val > 4000000000)
                {
                    val = 0;
                }
                _saveData.gem = _memEnc.Encode(val);
                _dirty = true;
            }
            get
            {
                uint val = _memEnc.Decode(_saveData.gem);
                if (val > 4000000000)
                {
                    val = 0;
                    _saveData.gem = _memEnc.Encode(val);
                    _dirty = true;
                }
                return val;
            }
        }
        
        /// <summary>
        /// Same encoding and limit as Gold, for the battlePoint field.
        /// </summary>
        public static uint BP
        {
            set
            {
                uint val = value;
                if (val > 4000000000)
                {
                    val = 0;
                }
                _saveData.battlePoint = _memEnc.Encode(val);
                _dirty = true;
            }
            get
            {
                uint val = _memEnc.Decode(_saveData.battlePoint);
                if (val > 4000000000)
                {
                    val = 0;
                    _saveData.battlePoint = _memEnc.Encode(val);
                    _dirty = true;
                }
                return val;
            }
        }

        /// <summary>
        /// Stored in the save data, not per character.
        /// </summary>
        public static bool StarGrade
        {
            set
            {
                _saveData.recvStarGrade = value;
                _dirty = true;
            }
            get
            {
                return _saveData.recvStarGrade;
            }
        }

        /// <summary>
        /// Setting experience also sets Level from the level table; stats are recalculated only if
        /// the level actually changes.
        /// </summary>
        public static uint Exp
        {
            set
            {
                _selCharData.exp = value;
                Level = JDLevelUpTable.GetLevel(value);
                _dirty = true;
            }
            get
            {
                if (_selCharData == null)
                {
                    return 0;
                }

                return _selCharData.exp;
            }
        }

        /// <summary>
        /// The setter needs a selected character and recalculates stats only on a real change; the
        /// getter returns 0 when none is selected.
        /// </summary>
        public static uint Level 
        {
            set
            {
                if (_selCharData.level != value) 
                {
                    _selCharData.level = value;
                    _dirty = true;
                    RecalculateAllStats();
                }
            }
            get 
            {
                if (_selCharData == null)
                {
                    return 0;
                }
                return _selCharData.level; 
            }
        }

        public static String Name
        {
            get
            {
                if (_selCharData == null)
                {
                    return String.Empty;
                }
                else
                {
                    return _selCharData.name;
                }
            }
        }

        /// <summary>
        /// Both accessors need a selected character; the setter marks data dirty only on change.
        /// </summary>
        public static uint Stage
        {
            set
            {
                if (_selCharData.curStageNo != value)
                {
                    _selCharData.curStageNo = value;
                    _dirty = true;
                }
            }
            get { return _selCharData.curStageNo; }
        }

        public static uint TowerRestTryCount
        {
            set
            {
                if (_selCharData.towerRestTryCount != value)
                {
                    _selCharData.towerRestTryCount = value;
                    _dirty = true;
                }
            }
            get { return _selCharData.towerRestTryCount; }
        }

        /// <summary>
        /// The getter returns false with no selection, but the setter needs a selected character.
        /// </summary>
        public static bool DirtyInven
        {
            set
            {
                if (_selCharData.dirtyInven != value)
                {
                    _selCharData.dirtyInven = value;
                    _dirty = true;
                }
            }
            get
            {
                if (_selCharData == null)
                {
                    return false;
                }

                return _selCharData.dirtyInven;
            }
        }

        public static bool DirtySkill
        {
            set
            {
                if (_selCharData.dirtySkill != value)
                {
                    _selCharData.dirtySkill = value;
                    _dirty = true;
                }
            }
            get
            {
                if (_selCharData == null)
                {
                    return false;
                }

                return _selCharData.dirtySkill;
            }
        }

        /// <summary>
        /// Counts item entries, not stack sizes: a stack of 10 potions counts as 1.
        /// </summary>
        public static uint CurInvenSize
        {
            get { return (uint)_selCharData.items.Count; }
        }

        /// <summary>
        /// The setter stores any value; the getter raises anything below 20 back to 20 and marks
        /// data dirty.
        /// </summary>
        public static uint MaxInvenSize
        {
            set { _selCharData.invenSize = value; _dirty = true; }
            get
            {
                if (_selCharData == null)
                {
                    return 0;
                }

                if (_selCharData.invenSize < 20)
                {
                    _selCharData.invenSize = 20;
                    _dirty = true;
                }
                return _selCharData.invenSize; 
            }
        }

        /// <summary>
        /// Creates an empty Statistics object if the character has none, so callers get null only
        /// when nothing is selected.
        /// </summary>
        public static Statistics GetStatistics()
        {
            if (_selCharData == null)
            {
                return null;
            }
            if (_selCharData.statistics == null)
            {
                _selCharData.statistics = new Statistics();
            }
            return _selCharData.statistics;
        }

        /// <summary>
        /// Resets statistics for every character, not just the selected one, and does not set
        /// _dirty.
        /// </summary>
        public static void ClearStatistics()
        {
            foreach (JDSaveData_v1.PerCharData aCharData in _saveData.chars)
            {
                aCharData.statistics = new Statistics();
            }
        }
        
        /// <summary>
        /// Picks a server index once, on a new install: 3 for Korean language; otherwise by the
        /// whole-hour UTC offset, 0 to 5 gives 2, 6 to 12 gives 1 to 0, and anything else,
        /// including negative offsets, gives 1.
        /// </summary>
        private static void findServerZone()
        {
            if (TorchStringTable.GetLangId() == TorchStringTable.LangID.e_Korean) {
                Settings_Server = 3;
                return;
            }
            
            // Hours drops minutes: +5:30 counts as 5 and +9 gives 0, while -5 gives 1.
            int time = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours;
            int serverZone = 1;
            if (time >= 0 && time <= 5) {
                serverZone = 2;     // miner
            }
            else if (time > 5 && time <= 12) {
                serverZone = 0;     // vegas
            }
            Settings_Server = serverZone;
        }
        
        /// <summary>
        /// Stores the install id and selected slot; a slot of 0 is not written, so an older stored
        /// slot survives.
        /// </summary>
        private static void saveMetaData()
        {
            CustomPlayerPrefs.SetString("install_id", _install_id);
            if (_selSlotNo > 0)
            {
                CustomPlayerPrefs.SetInt("slot_no", (int)_selSlotNo);
            }
            // In account mode saveGameData returns early, so preferences are flushed here instead.
            if (IsAccountBased()) {
                CustomPlayerPrefs.Flush();
            }
        }
        
        /// <summary>
        /// Sets starting values for a new save: 500 gold, 5 gems, counters at 1 and the tutorial at
        /// its first phase.
        /// </summary>
        private static void initGameData()
        {
            _saveData.ver = 1;
            _saveData.gold = _initialGold;
            _saveData.gem = _initialGem;
            _saveData.battlePoint = 0;
            _saveData.curCharNo = 1;
            _saveData.curPurchaseId = 1;
            _saveData.curItemSerial = 1;
            _saveData.lastRunDay = (uint)DateTime.Now.DayOfYear;
            _tutorial = TutorialPhase.e_CharCreate;
            CustomPlayerPrefs.SetInt("tutorial", (int)_tutorial);
            // The plain starting amounts are encoded here, so the currency fields match the
            // encoded state the rest of the class expects.
            encodeMemory();
            _dirty = true;
        }
        
        /// <summary>
        /// Deletes all characters and restarts currencies and counters; the selected character and
        /// _selSlotNo are left as they were.
        /// </summary>
        public static void ResetGameData()
        {
            _saveData.chars.Clear();
            initGameData();
        }
        
        /// <summary>
        /// Builds the file key from the device UUID: the decimal hash of its ASCII bytes, then the
        /// UUID rotated left by three characters.
        /// </summary>
        private static string getCryptoKey()
        {
            String deviceKey = RalratiaManager.Instance.GetUUID();
            byte[] deviceKeyBytes = System.Text.Encoding.ASCII.GetBytes(deviceKey);
            // The hash is an int, so a negative value adds a leading minus sign to the key.
            int hashCode = FNVLikeHash32.ComputeHash(deviceKeyBytes, deviceKeyBytes.Length);
            String cryptoKey = hashCode.ToString();
            // For "abcdefg" this appends "defg" then "abc"; a UUID of three characters or fewer is
            // appended as is. A different UUID gives a different key.
            if (deviceKey.Length > 3) {
                cryptoKey += deviceKey.Substring(3, deviceKey.Length - 3);
                cryptoKey += deviceKey.Substring (0, 3);
            } else {
                cryptoKey += deviceKey;
            }
            return cryptoKey;
        }
        
        /// <summary>
        /// Writes the save file only in local mode and only when dirty. Dummy fields are zeroed,
        /// currencies decoded, the data serialized and encrypted, and the file swapped through a
        /// temp and a backup.
        /// </summary>
        private static void saveGameData()
        {
            // In account mode nothing is written to disk here.
            if (IsAccountBased()) {
                return;
            }

            if (_dirty == false)
            {
                return;
            }
            
            // Cleared before writing, so changes made after this point set it again and are kept
            // for the next save.
            _dirty = false;
            
            // These fields are zeroed before each write, so values stored in them never reach the
            // file.
            _saveData.dummy1 = 0;
            _saveData.dummy2 = 0;
            _saveData.dummy3 = 0;
            _saveData.dummy4 = 0;
            foreach (JDSaveData_v1.PerCharData perCharData in _saveData.chars)
            {
                perCharData.dummy1 = 0;
                perCharData.dummy2 = 0;
                perCharData.dummy3 = 0;
                perCharData.dummy4 = 0;
                perCharData.dummy5 = 0;
                perCharData.dummy6 = 0;
                perCharData.dummy7 = 0;
                perCharData.dummy8 = 0;
                perCharData.intl = 0;
                perCharData.def = 0;
                foreach (JDSaveData_v1.PerItemInfo itemInfo in perCharData.items)
                {
                    itemInfo.dummy1 = 0;
                    itemInfo.dummy2 = 0;
                    itemInfo.dummy3 = 0;
                    itemInfo.dummy4 = 0;
                    itemInfo.dummy5 = 0;
                }
            }

            // The file stores plain amounts; encodeMemory at the end restores the in-memory
            // encoding.
            decodeMemory();

            // data file write
            // 모든 데이타는 RAM 내의 데이타를 복호화해서, 파일이 이상할 확률을 적도록 한다.
            MemoryStream ms = new MemoryStream();
            // Serializes into memory so the hash and encryption see the whole payload before any
            // file is touched.
            _serializer.Serialize(ms, _saveData);
            // The hash is only written to the log.
            int hashCode = FNVLikeHash32.ComputeHash(ms.GetBuffer(), (int)ms.Length);
            TorchLogger.Log("saveGameData: hashCode = " + hashCode + ", length = " + ms.Length);
            // Uses the same key as readGameDataToMemoryStream, so a save is readable only with the
            // same device UUID.
            byte[] enc = AESCrypto.EncryptString(ms.ToArray(), getCryptoKey());
            
            // 임시파일에 모두 쓰고난 다음에, 바꿔치기를 한다.
            String tempFilePath = _gameDataFilePath + ".tmp";
            // A leftover temp file from an earlier interrupted save is removed before writing.
            if (File.Exists(tempFilePath)) {
                File.Delete(tempFilePath);
            }
            // The temp file is fully written and closed before the main file is touched.
            FileStream file = File.OpenWrite(tempFilePath);
            file.Write(enc, 0, enc.Length);
            TorchLogger.Log("saveGameData: write data.jd [size=" + file.Length + "]");
            file.Close();
            
            // 백업파일은 언제든지 지워버려도 된다.
            string backupFilePath = _gameDataFilePath + ".bak";
            // The previous backup is removed so the current main file can take its name.
            if (File.Exists(backupFilePath))
            {
                File.Delete(backupFilePath);
            }
            
            // 원본파일을 백업파일로 바꾼다.
            if (File.Exists(_gameDataFilePath))
            {
                // After this move and before the next one, only the backup holds saved data;
                // revertGameData restores from it if the final move never happens.
                File.Move(_gameDataFilePath, backupFilePath);
            }
            // The new data becomes the main file; the previous save remains as the backup.
            File.Move(tempFilePath, _gameDataFilePath);

            CustomPlayerPrefs.Flush();
            // Paired with decodeMemory above so in-memory currencies are encoded again after the
            // write.
            encodeMemory();
        }

        /// <summary>
        /// Replaces the main save file with a copy of the backup. It returns true only if a backup
        /// existed; the main file is deleted either way.
        /// </summary>
        private static bool revertGameData()
        {
            // The main file is removed even when no backup exists, so a failed revert leaves no
            // main file.
            if (File.Exists(_gameDataFilePath))
            {
                File.Delete(_gameDataFilePath);
            }

            string backupFilePath = _gameDataFilePath + ".bak";
            if (File.Exists(backupFilePath))
            {
                // Copied, not moved, so the backup stays if the restored file also fails to load.
                File.Copy(backupFilePath, _gameDataFilePath);
                _inited = false;  // 로딩을 다시 해야한다.
                return true;
            }

            // No backup: the caller gets e_RevertDataFailed from LoadGameData.
            return false;
        }

        /// <summary>
        /// Records a resurrect purchase for the selected character in local mode only; it needs a
        /// selected character and reads the room and stage from JDConfig.
        /// </summary>
        public static void AddOfflinePurchaseRecord_Resurrect()
        {
            if (IsAccountBased()) {
                return;
            }
            
            PurchaseInfo purchaseInfo = new PurchaseInfo();
            // Time is taken in UTC and formatted as text.
            purchaseInfo.localTime = DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss");
            purchaseInfo.purchaseType = PurchaseInfo.Type.e_Resurrect;
            // Post-increment gives each local record a distinct id in this save.
            purchaseInfo.purchaseId = _saveData.curPurchaseId++;
            purchaseInfo.charNo = GetSelectedCharData().charNo;
            purchaseInfo.classType = GetSelCharClassType();
            purchaseInfo.level = Level;
            purchaseInfo.resurrect = new PurchaseInfo.ResurrectInfo();
            purchaseInfo.resurrect.roomType = (uint)JDConfig.Instance._roomType;
            purchaseInfo.resurrect.stageNo = (uint)JDConfig.Instance._stageNo;
            
            _saveData.purchases.Add(purchaseInfo);
            _dirty = true;
        }
        
        /// <summary>
        /// Returns the live list, so changes by the caller change the save data directly.
        /// </summary>
        public static List<PurchaseInfo> GetOfflinePurchaseRecords()
        {
            return _saveData.purchases;
        }
        
        public static uint LastRunDate
        {
            get { return _saveData.lastRunDay; }
        }
        
        /// <summary>
        /// Stores only the day of the year, 1 to 366; the year is not kept.
        /// </summary>
        public static void SaveLastRunDate()
        {
            _saveData.lastRunDay = (uint)DateTime.Now.DayOfYear;
            _dirty = true;
        }

        /// <summary>
        /// Returns the stored stage entry, or adds and returns a new one with no ranks; adding a
        /// stage does not set _dirty.
        /// </summary>
        public static JDSaveData_v1.PerStageInfo GetSelCharStage(uint stageNo)
        {
            foreach (JDSaveData_v1.PerStageInfo stageInfo in _selCharData.stages)
            {
                if (stageInfo.stageNo == stageNo)
                {
                    return stageInfo;
                }
            }

            // 스테이지의 정보는 최초에 반만 존재하게 된다. 수동으로 채워준다.
            JDSaveData_v1.PerStageInfo ret = new JDSaveData_v1.PerStageInfo();
            // Both ranks start as e_None so a new stage counts as not cleared.
            ret.stageNo = stageNo;
            ret.normalRank = global::obritia.Game.JDSaveData_v1.PerStageInfo.Rank.e_None;
            ret.timeAttackRank = global::obritia.Game.JDSaveData_v1.PerStageInfo.Rank.e_None;
            _selCharData.stages.Add(ret);
            return ret;
        }
        
        /// <summary>
        /// Returns stages keyed by number in the shared _tempStageTable, valid until the next call.
        /// </summary>
        public static Dictionary<uint, JDSaveData_v1.PerStageInfo> GetSelCharStageInfos()
        {
            _tempStageTable.Clear();
            foreach (JDSaveData_v1.PerStageInfo perStageInfo in _selCharData.stages)
            {
                // If a stage number appears twice, the first entry in the list is kept.
                if (_tempStageTable.ContainsKey(perStageInfo.stageNo) == false) {
                    _tempStageTable.Add (perStageInfo.stageNo, perStageInfo);
                }
            }
            return _tempStageTable;
        }
        
        /// <summary>
        /// Sets and flushes the slot immediately but does not select the character; call SelectChar
        /// to load its data and stats.
        /// </summary>
        public static void SaveSlotNo(uint slotNo)
        {
            _selSlotNo = slotNo;
            CustomPlayerPrefs.SetInt("slot_no", (int)_selSlotNo);
            CustomPlayerPrefs.Flush();
        }

        /// <summary>
        /// Clears all new-item marks of the selected character; does nothing with no selection.
        /// </summary>
        public static void ClearNewItemMark()
        {
            if (_selCharData != null) {
                _selCharData.newItemSerials.Clear();
                _dirty = true;
            }
        }

        /// <summary>
        /// True when the serial was marked by AddSelCharItem with setNewMark; false with no
        /// selection.
        /// </summary>
        public static bool IsNewItem(uint itemSerial)
        {
            if (_selCharData != null) {
                return _selCharData.newItemSerials.Contains(itemSerial);
            }
            return false;
        }

        /// <summary>
        /// Keeps the higher of old and new for both level and best score, so a worse run never
        /// lowers them.
        /// </summary>
        public static void UpdateTowerLevelScore(int towerLevel, int towerScore)
        {
            if (_selCharData != null) {
                _selCharData.towerLevel = (uint)Mathf.Max(towerLevel, (int)_selCharData.towerLevel);
                _selCharData.towerBestScore = (uint)Mathf.Max(towerScore, (int)_selCharData.towerBestScore);
                _dirty = true;
            }
        }
        
        /// <summary>
        /// Unlike most setters this writes at once through Flush.
        /// </summary>
        public static void ClearTowerLevel()
        {
            if (_selCharData != null) {
                _selCharData.towerLevel = 0;
                _dirty = true;
                Flush();
            }
        }
        
        /// <summary>
        /// Stores an error for later display; nothing in this class calls it.
        /// </summary>
        public static void SetGameDataError(GameDataError lastError, String errorString1, String errorString2)
        {
            _lastDataError = lastError;
            _errorString1 = errorString1;
            _errorString2 = errorString2;
        }
        
        public static GameDataError GetGameDataError()
        {
            return _lastDataError;
        }
        
        /// <summary>
        /// Joins both texts with " / ", even when one is empty.
        /// </summary>
        public static String GetGameDataErrorString()
        {
            return _errorString1 + " / " + _errorString2;
        }

        /// <summary>
        /// Tutorial progress is kept in preferences under "tutorial", not in the save file.
        /// </summary>
        public enum TutorialPhase
        {
            e_CharCreate = 0,
            e_SinglePlay,
            e_Complete
        }

        private static TutorialPhase _tutorial = TutorialPhase.e_CharCreate; 
        /// <summary>
        /// Reloads the phase from preferences and caches it; the default 0 is e_CharCreate.
        /// </summary>
        public static TutorialPhase GetTutorialPhase()
        {
            _tutorial = (TutorialPhase)CustomPlayerPrefs.GetInt("tutorial", 0);
            return _tutorial;
        }
        
        /// <summary>
        /// Advances from the cached phase, so it counts from the value last read by
        /// GetTutorialPhase or set by initGameData, then stores and flushes it.
        /// </summary>
        public static void AdvanceTutorial()
        {
            _tutorial = (TutorialPhase)((int)_tutorial + 1);
            CustomPlayerPrefs.SetInt("tutorial", (int)_tutorial);
            CustomPlayerPrefs.Flush();
        }
        
        /// <summary>
        /// Jumps straight to e_Complete and flushes.
        /// </summary>
        public static void SetTutorialCompleted()
        {
            _tutorial = TutorialPhase.e_Complete;
            CustomPlayerPrefs.SetInt("tutorial", (int)_tutorial);
            CustomPlayerPrefs.Flush();
        }
        
        /// <summary>
        /// Returns the live object; its currency fields hold encoded values.
        /// </summary>
        public static JDSaveData_v1 GetSaveData()
        {
            return _saveData;
        }
        
        /// <summary>
        /// Replaces the whole save set, encodes its currencies, restores the stored slot selection
        /// and marks data dirty. The given data must hold plain currency amounts, as LoadGameData
        /// expects.
        /// </summary>
        public static void SetSaveData(JDSaveData_v1 saveData)
        {
            _saveData = saveData;
            encodeMemory();
            _selSlotNo = (uint)CustomPlayerPrefs.GetInt("slot_no", 0);
            // Unlike LoadGameData, a missing slot also clears _selCharData, so no stale character
            // from the old data stays selected.
            if (_selSlotNo > 0) {
                if (!SelectChar(_selSlotNo)) {
                    _selSlotNo = 0;
                    _selCharData = null;
                }
            }

            SetDirty();
        }

        // true: Account 기반 (2018.4.23 이후 부터 Default),  false: 구버전 모드
        public static bool IsAccountBased()
        {
            // Account mode is forced when TorchStaticConfig.IS_360 is set; otherwise the "accbase"
            // preference decides.
            if (TorchStaticConfig.IS_360) {
                return true;
            }
            // -1 means the key was never stored; GetInstallId wipes all preferences on a new
            // install, so it returns here after that too.
            int accountBased = CustomPlayerPrefs.GetInt("accbase", -1);
            switch (accountBased) {
            // -1: 최초있을 때
            case -1:
                // The first check stores 0 and flushes, so later checks return false without
                // writing.
                CustomPlayerPrefs.SetInt("accbase", 0);
                CustomPlayerPrefs.Flush();
                return false;
            case 0:
                return false;
            // Any stored value other than -1 or 0 counts as account mode.
            case 1:
            default:
                return true;
            }
        }
    }
}
