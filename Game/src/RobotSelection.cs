/*
 * Holds the garage's part catalogues and the player's current loadout: six Inspector-filled arrays
 * of part data (body, booster, main weapon, two sub weapons, core), indexed by part id, plus one
 * selected id per slot. Callers name a slot with StartFactory.ChooseRobotState and go through
 * SetSelectionId and GetSelectionId, which dispatch to per-slot setters and getters. The booster
 * setter also clears sub weapon and core choices that its slot count cannot hold. Each part has a
 * one-based enabledLevel that picks its row in levelUpAttr, so stat getters return that row's
 * values, or null or 0 when no row matches. On Start, one pass over the arrays builds the
 * achievement and shop unlock lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Other scripts, such as AttrDisplay, reach this component by finding the scene object named
/// RobotSelection, then read its public arrays and getters directly.
/// </summary>
public class RobotSelection : MonoBehaviour {	
	public bool isTest;
	
	/* Display */	
	public SpecIconType[] bodySpecIcons;
	public SpecIconType[] boosterSpecIcons;
	public SpecIconType[] mainWeaponSpecIcons;
	public SpecIconType[] subWeaponASpecIcons;
	public SpecIconType[] subWeaponBSpecIcons;
	public SpecIconType[] coreSpecIcons;
	public enum SpecIconType {Bullet, Direction, NA, Slot, Sword, Terrain};
	/// <summary>
	/// GetSpecIcon searches this array in order, so if two entries share a SpecIconType, only the
	/// first one is ever returned.
	/// </summary>
	public SpecIcon[] specIconArray;
	
	/// <summary>
	/// A part's id is its index in these arrays; the selection ids and SpecialItem.itemId both
	/// store that index.
	/// </summary>
	public AttrBody[] attrBodyArray;
    public AttrBooster[] attrBoosterArray;
    public AttrMainWeapon[] attrMainWeaponArray;
    public AttrSubWeaponA[] attrSubWeaponAArray;
    public AttrSubWeaponB[] attrSubWeaponBArray;
    public AttrCore[] attrCoreArray;
    	
	/* Selection ID */
	private int bodyId;
	/// <summary>
	/// Each selection holds an index into the matching attr array, and -1 marks an empty slot, as
	/// SetBoosterId writes. Int fields start at 0, so every slot points at part 0 until
	/// LoadSavedEquip or a setter runs.
	/// </summary>
	private int boosterId;
	private int mainWeaponId;
	private int subWeaponAId;
	private int subWeaponBId;
	private int coreId;
	/// <summary>
	/// Only written and read through SetMapType and GetMapType.
	/// </summary>
	private StartFactory.ChooseMapType mapType;
		
	/* Achievement */
	public enum AchType {KillCount, GameOver, PurchaseItemMall };
	public enum AchMethodType {Any, Gun, Sword, Bomb, Count};
	public enum AchTargetType {Any, Mob, Boss, Count};
	public enum AchMapType {Any, Jungle, SeaBase, FrontLine, Count};
	/// <summary>
	/// Indexed by the achievementId stored on each part; SpecialItem.id holds the same value for
	/// entries in the achievement list.
	/// </summary>
	public AchievementProperty[] achievementArray;
	public ItemMallProductProperty[] itemmallArray;
	/// <summary>
	/// Only the upper bound is checked: with 5 entries, ids 0 to 4 return an entry and id 5 returns
	/// null.
	/// </summary>
	public AchievementProperty GetAchievement(int id){
		if(achievementArray.Length > id){
			return achievementArray[id];
		} else {
			return null;
		};
	}	
	
	/* ExtraSetting */
	private bool autoAim = true;
		
	void Awake () {
	}
		
	// Use this for initialization
	void Start () {
		// Builds the achievement and shop lists once; GetAchItemList and GetMallItemList return
		// null until this has run.
		SetSpecialItemList();
	}
	
	// Update is called once per frame
    void Update()
    {
    }
	   	    
    public AttrBooster[] GetAttrBoosters()
    {
        // Returns the live array, not a copy, so changing an entry's fields, such as enabledLevel,
        // changes the data this component uses.
        return attrBoosterArray;
    }
    /// <summary>
    /// Returns null for negative or out-of-range ids, including -1 for an empty slot, so callers
    /// must null-check. Every GetAttrX(id) method below follows the same rule.
    /// </summary>
    public AttrBooster GetAttrBooster(int id)
    {
        if (id >= 0 && attrBoosterArray.Length > id)
        {
            return attrBoosterArray[id];
        }
        return null;
    }

    public AttrBody[] GetAttrBodies()
    {
        return attrBodyArray;
    }
    public AttrBody GetAttrBody(int id)
    {
        if (id >= 0 && attrBodyArray.Length > id)
        {
            return attrBodyArray[id];
        }
        return null;
    }

    public AttrMainWeapon[] GetAttrMainWeapons()
    {
        return attrMainWeaponArray;
    }
    public AttrMainWeapon GetAttrMainWeapon(int id)
    {
        if (id >= 0 && attrMainWeaponArray.Length > id)
        {
            return attrMainWeaponArray[id];
        }
        return null;
    }

    public AttrSubWeaponA[] GetAttrSubWeaponAs()
    {
        return attrSubWeaponAArray;
    }
    public AttrSubWeaponA GetAttrSubWeaponA(int id)
    {
        if (id >= 0 && attrSubWeaponAArray.Length > id)
        {
            return attrSubWeaponAArray[id];
        }
        return null;
    }

    public AttrSubWeaponB[] GetAttrSubWeaponBs()
    {
        return attrSubWeaponBArray;
    }
    public AttrSubWeaponB GetAttrSubWeaponB(int id)
    {
        if (id >= 0 && attrSubWeaponBArray.Length > id)
        {
            return attrSubWeaponBArray[id];
        }
        return null;
    }

    public AttrCore[] GetAttrCores()
    {
        return attrCoreArray;
    }

    public AttrCore GetAttrCore(int id)
    {
        if (id >= 0 && attrCoreArray.Length > id)
        {
            return attrCoreArray[id];
        }
        return null;
    }
	
    public SpecIcon[] GetSpecIcons()
    {
        return specIconArray;
    }
    	
	
	// Set Selection Id
	public int GetBodyId(){
		return bodyId;
	}
	/// <summary>
	/// Stores the id as given, with no range check and no effect on the other slots.
	/// </summary>
	public void SetBodyId(int id){
		bodyId = id;
	}
	
	public int GetBoosterId(){
		return boosterId;
	}
	/// <summary>
	/// Fits the extra slots to the new booster's slot count at its current enabledLevel. 0 slots
	/// clears sub weapon A, sub weapon B and core; 1 keeps only sub weapon A; 2 keeps both sub
	/// weapons and clears core; 3 or more keeps all. Example: a booster whose level row has slot 1,
	/// with core at 2, sets core to -1 and leaves sub weapon A alone.
	/// </summary>
	public void SetBoosterId(int id){
		boosterId = id;
		// A booster at enabledLevel 0 has no level row, so getSlotCount returns 0 and all three
		// extra slots are cleared.
		AttrBooster boosterAttr = GetAttrBooster(boosterId);
		if(boosterAttr != null){
			if(boosterAttr.getSlotCount() <= 0){
				if(GetSubWeaponAId() >= 0){SetSubWeaponAId(-1);}
				if(GetSubWeaponBId() >= 0){SetSubWeaponBId(-1);}
				if(GetCoreId() >= 0){SetCoreId(-1);}
			} else if(boosterAttr.getSlotCount() == 1){
				if(GetSubWeaponBId() >= 0){SetSubWeaponBId(-1);}
				if(GetCoreId() >= 0){SetCoreId(-1);}
			} else if (boosterAttr.getSlotCount() == 2){
				if(GetCoreId() >= 0){SetCoreId(-1);}
			};
		} else {
			// An id with no booster, such as -1 or one past the end, also empties all three extra
			// slots.
			SetSubWeaponAId(-1);
			SetSubWeaponBId(-1);
			SetCoreId(-1);
		}
	}
	
	public int GetMainWeaponId(){
		return mainWeaponId;
	}
	public void SetMainWeaponId(int id){
		mainWeaponId = id;
	}
	public int GetSubWeaponAId(){
		return subWeaponAId;
	}
	/// <summary>
	/// Does not consult the booster's slot count; only SetBoosterId enforces that limit, and only
	/// when the booster changes.
	/// </summary>
	public void SetSubWeaponAId(int id){
		subWeaponAId = id;
	}
	public int GetSubWeaponBId(){
		return subWeaponBId;
	}
	public void SetSubWeaponBId(int id){
		subWeaponBId = id;
	}
	public int GetCoreId(){
		return coreId;
	}
	public void SetCoreId(int id){
		coreId = id;
	}
	
	/// <summary>
	/// Choosing a booster through here triggers the slot clearing in SetBoosterId. States that are
	/// not part slots, such as Undefined, change nothing.
	/// </summary>
	public void SetSelectionId(StartFactory.ChooseRobotState chooseRobotState, int id){
		switch(chooseRobotState){
            case StartFactory.ChooseRobotState.Body:
			    SetBodyId(id); break;
            case StartFactory.ChooseRobotState.Booster:
			    SetBoosterId(id); break;
            case StartFactory.ChooseRobotState.MainWeapon:
			    SetMainWeaponId(id); break;
            case StartFactory.ChooseRobotState.SubWeaponA:
			    SetSubWeaponAId(id); break;
            case StartFactory.ChooseRobotState.SubWeaponB:
			    SetSubWeaponBId(id); break;
            case StartFactory.ChooseRobotState.Core:
			    SetCoreId(id); break;
			default:
				break;
		}
	}
		
	/// <summary>
	/// Non-slot states return -1, the same value an empty slot holds, so callers cannot tell the
	/// two apart from the result.
	/// </summary>
	public int GetSelectionId(StartFactory.ChooseRobotState chooseRobotState){
		switch(chooseRobotState){
            case StartFactory.ChooseRobotState.Body:
			    return GetBodyId();
            case StartFactory.ChooseRobotState.Booster:
			    return GetBoosterId();
            case StartFactory.ChooseRobotState.MainWeapon:
			    return GetMainWeaponId();
            case StartFactory.ChooseRobotState.SubWeaponA:
			    return GetSubWeaponAId();
            case StartFactory.ChooseRobotState.SubWeaponB:
			    return GetSubWeaponBId();
            case StartFactory.ChooseRobotState.Core:
			    return GetCoreId();		
			default:
			    return -1;
		}
	}
		
	public SpecIcon GetSpecIcon(SpecIconType type){
		foreach(SpecIcon icon in specIconArray){
			if(icon.specIconType == type){
				return icon;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Starts true on every new instance; only SetAutoAim changes it.
	/// </summary>
	public bool GetAutoAim(){
		return autoAim;
	}
	public void SetAutoAim(bool value){
		autoAim = value;
	}
		
	public StartFactory.ChooseMapType GetMapType(){
		return mapType;
	}
	public void SetMapType(StartFactory.ChooseMapType type){
		mapType = type;
	}
	
    public AchievementProperty[] GetAchievementArray()
    {
		return achievementArray;
	}
    /// <summary>
    /// Sets a part's one-based unlocked level, so level 0 or below makes that part's level lookups
    /// return null. Negative ids and ids past the array end are ignored without error. Changing a
    /// booster's level here leaves the current sub weapon and core selections as they are.
    /// </summary>
    public void SetItemEnabled(StartFactory.ChooseRobotState state, int id, int level)
    {
        if (id >= 0)
        {
            switch (state)
            {
                case StartFactory.ChooseRobotState.Body:
                    if (id < GetAttrBodies().Length)
                    {
                        // The id is already known to be at least 0 and below Length, so
                        // GetAttrBody's own range check passes here; the other cases repeat this
                        // guard.
                        GetAttrBody(id).SetEnabledLevel(level);
                    }
                    break;
                case StartFactory.ChooseRobotState.Booster:
                    if (id < GetAttrBoosters().Length)
                    {
                        GetAttrBooster(id).SetEnabledLevel(level);
                    }
                    break;
                case StartFactory.ChooseRobotState.MainWeapon:
                    if (id < GetAttrMainWeapons().Length)
                    {
                        GetAttrMainWeapon(id).SetEnabledLevel(level);
                    }
                    break;
                case StartFactory.ChooseRobotState.SubWeaponA:
                    if (id < GetAttrSubWeaponAs().Length)
                    {
                        GetAttrSubWeaponA(id).SetEnabledLevel(level);
                    }
                    break;
                case StartFactory.ChooseRobotState.SubWeaponB:
                    if (id < GetAttrSubWeaponBs().Length)
                    {
                        GetAttrSubWeaponB(id).SetEnabledLevel(level);
                    }
                    break;
                case StartFactory.ChooseRobotState.Core:
                    if (id < GetAttrCores().Length)
                    {
                        GetAttrCore(id).SetEnabledLevel(level);
                    }
                    break;
            }
		}
	}
	
	// Achievement Item List
	public class SpecialItem
	{
		/// <summary>
		/// Holds the achievement index for items in achItemList, or the shop product index for
		/// items in mallItemList.
		/// </summary>
		public int id;
		/// <summary>
		/// Names the catalogue that itemId indexes into; GetRobotState turns it into the matching
		/// slot state.
		/// </summary>
		public IronSlaysMain.SavedType state;
		/// <summary>
		/// Index of the part within the catalogue named by state.
		/// </summary>
		public int itemId;
		public SpecialItem(int specialId, IronSlaysMain.SavedType robotState, int item){
			id = specialId;
			state = robotState;
			itemId = item;
		}
	}
	
	private List<SpecialItem> achItemList;
    private List<SpecialItem> mallItemList;
    /// <summary>
    /// Rebuilds both lists from scratch. It walks the catalogues in the order body, booster, main
    /// weapon, sub A, sub B, core, each in index order. A part with achievementId &gt;= 0 goes into
    /// achItemList, one with itemMallId &gt;= 0 into mallItemList, one with both into each, and
    /// parts left at -1 into neither. Example: a booster at index 3 with achievementId 2 yields
    /// SpecialItem(2, BoosterList, 3). Parts sharing an achievement id each get their own entry.
    /// </summary>
    private void SetSpecialItemList()
    {
        achItemList = new List<SpecialItem>();
        mallItemList = new List<SpecialItem>();
		for(int i=0; i<attrBodyArray.Length; i++){
            if (attrBodyArray[i].achievementId >= 0)
            {
				SpecialItem item = new SpecialItem(attrBodyArray[i].achievementId, IronSlaysMain.SavedType.BodyList, i);
				achItemList.Add(item);
			}
            if (attrBodyArray[i].itemMallId >= 0)
            {
                SpecialItem mallItem = new SpecialItem(attrBodyArray[i].itemMallId, IronSlaysMain.SavedType.BodyList, i);
                mallItemList.Add(mallItem);
            }
		}
		for(int j=0; j<attrBoosterArray.Length; j++){
            if (attrBoosterArray[j].achievementId >= 0)
            {
				SpecialItem item = new SpecialItem(attrBoosterArray[j].achievementId, IronSlaysMain.SavedType.BoosterList, j);
				achItemList.Add(item);
			}
            if (attrBoosterArray[j].itemMallId >= 0)
            {
                SpecialItem mallItem = new SpecialItem(attrBoosterArray[j].itemMallId, IronSlaysMain.SavedType.BoosterList, j);
                mallItemList.Add(mallItem);
            }
		}
		for(int k=0; k<attrMainWeaponArray.Length; k++){
            if (attrMainWeaponArray[k].achievementId >= 0)
            {
				SpecialItem item = new SpecialItem(attrMainWeaponArray[k].achievementId, IronSlaysMain.SavedType.MainWeaponList, k);
				achItemList.Add(item);
			}
            if (attrMainWeaponArray[k].itemMallId >= 0)
            {
                SpecialItem mallItem = new SpecialItem(attrMainWeaponArray[k].itemMallId, IronSlaysMain.SavedType.MainWeaponList, k);
                mallItemList.Add(mallItem);
            }
		}
		for(int l=0; l<attrSubWeaponAArray.Length; l++){
            if (attrSubWeaponAArray[l].achievementId >= 0)
            {
				SpecialItem item = new SpecialItem(attrSubWeaponAArray[l].achievementId, IronSlaysMain.SavedType.SubWeaponAList, l);
				achItemList.Add(item);
			}
            if (attrSubWeaponAArray[l].itemMallId >= 0)
            {
                SpecialItem mallItem = new SpecialItem(attrSubWeaponAArray[l].itemMallId, IronSlaysMain.SavedType.SubWeaponAList, l);
                mallItemList.Add(mallItem);
            }
		}
		for(int m=0; m<attrSubWeaponBArray.Length; m++){
            if (attrSubWeaponBArray[m].achievementId >= 0)
            {
				SpecialItem item = new SpecialItem(attrSubWeaponBArray[m].achievementId, IronSlaysMain.SavedType.SubWeaponBList, m);
				achItemList.Add(item);
			}
            if (attrSubWeaponBArray[m].itemMallId >= 0)
            {
                SpecialItem mallItem = new SpecialItem(attrSubWeaponBArray[m].itemMallId, IronSlaysMain.SavedType.SubWeaponBList, m);
                mallItemList.Add(mallItem);
            }
		}
		for(int n=0; n<attrCoreArray.Length; n++){
            if (attrCoreArray[n].achievementId >= 0)
            {
				SpecialItem item = new SpecialItem(attrCoreArray[n].achievementId, IronSlaysMain.SavedType.CoreList, n);
				achItemList.Add(item);
			}
            if (attrCoreArray[n].itemMallId >= 0)
            {
                SpecialItem mallItem = new SpecialItem(attrCoreArray[n].itemMallId, IronSlaysMain.SavedType.CoreList, n);
                mallItemList.Add(mallItem);
            }
		}
	}
	public List<SpecialItem> GetAchItemList(){
		return achItemList;
	}
    public List<SpecialItem> GetMallItemList()
    {
        return mallItemList;
    }
	/// <summary>
	/// Reverses the SavedType tags that SetSpecialItemList writes. Any other SavedType gives
	/// Undefined, which both SetSelectionId and SetItemEnabled ignore.
	/// </summary>
	public StartFactory.ChooseRobotState GetRobotState(IronSlaysMain.SavedType type){
		switch(type){
            case IronSlaysMain.SavedType.BodyList:
			    return StartFactory.ChooseRobotState.Body;
            case IronSlaysMain.SavedType.BoosterList:
			    return StartFactory.ChooseRobotState.Booster;
            case IronSlaysMain.SavedType.MainWeaponList:
			    return StartFactory.ChooseRobotState.MainWeapon;
            case IronSlaysMain.SavedType.SubWeaponAList:
			    return StartFactory.ChooseRobotState.SubWeaponA;
            case IronSlaysMain.SavedType.SubWeaponBList:
			    return StartFactory.ChooseRobotState.SubWeaponB;
            case IronSlaysMain.SavedType.CoreList:
			    return StartFactory.ChooseRobotState.Core;
			default:
				return StartFactory.ChooseRobotState.Undefined;
		}
	}
    /// <summary>
    /// Writes all six ids directly instead of going through SetBoosterId, so no slot clearing
    /// happens on load. The saved sub weapon and core ids are kept as given, with -1 for empty
    /// slots.
    /// </summary>
    public void LoadSavedEquip(int sBodyId, int sBoosterId, int sMainWeaponId, int sSubWeaponAId, int sSubWeaponBId, int sCoreId)
    {
        bodyId = sBodyId;
        boosterId = sBoosterId;
        mainWeaponId = sMainWeaponId;
        subWeaponAId = sSubWeaponAId;
        subWeaponBId = sSubWeaponBId;
        coreId = sCoreId;
    }

    /// <summary>
    /// Raises every part whose level is 0 or below to level 1 and leaves higher levels unchanged.
    /// Afterwards, every part with at least one levelUpAttr row returns its first row from level
    /// lookups.
    /// </summary>
    private void SetAllItemEnabled()
    {
        foreach (AttrBody attrBody in attrBodyArray)
        {
            if (attrBody.enabledLevel <= 0)
            {
                attrBody.enabledLevel = 1;
            }
        }
        foreach (AttrBooster booster in attrBoosterArray)
        {
            if (booster.enabledLevel <= 0)
            {
                booster.enabledLevel = 1;
            }
        }

        foreach (AttrMainWeapon mainWeapon in attrMainWeaponArray)
        {
            if (mainWeapon.enabledLevel <= 0)
            {
                mainWeapon.enabledLevel = 1;
            }
        }
        foreach (AttrSubWeaponA attrSubWeaponA in attrSubWeaponAArray)
        {
            if (attrSubWeaponA.enabledLevel <= 0)
            {
                attrSubWeaponA.enabledLevel = 1;
            }
        }
        foreach (AttrSubWeaponB attrSubWeaponB in attrSubWeaponBArray)
        {
            if (attrSubWeaponB.enabledLevel <= 0)
            {
                attrSubWeaponB.enabledLevel = 1;
            }
        }
        foreach (AttrCore attrCore in attrCoreArray)
        {
            if (attrCore.enabledLevel <= 0)
            {
                attrCore.enabledLevel = 1;
            }
        }
    }






    #region LevelUp

    /// <summary>
    /// One row per level: row n-1 holds level n's stats and costs. AttrBooster.getSlotCount reads
    /// slot to limit extra parts, and AttrDisplay shows these values on the stat panel.
    /// </summary>
    [System.Serializable]
    public class LevelUpAttr
    {
        public int power;
        public int armor;
        public int speed;
        public int slot;
        public int swordLevel;
        public int reqMoney;
        public int reqEnegy;
        public int weaponCdInc;
        public int weaponCdUsage;
    }

    [System.Serializable]
    public class UnlockAttr
    {
        public bool unlocked;
        public Texture unlockTexture;
        public int reqRobotIndex;
        public int reqRobotLevel;        
    }
   
    /// <summary>
    /// Main weapons keep one entry per level, picked by AttrMainWeapon.getSwordProperty.
    /// </summary>
    [System.Serializable]
    public class SwordProperty
    {
        public GameObject sword;
        public int power;
        public float attackRange;
    }

    [System.Serializable]
    public class GunAttrProperty
    {
        public int power;
        public float freq; 
        public float coolDownInc;
        public float coolDownUsage;
        public float angle;
        public int bulletNum;
    }

    [System.Serializable]
    public class AttrBody
    {
        /// <summary>
        /// The default -1 keeps the part out of both unlock lists built by SetSpecialItemList. The
        /// same defaults appear on every part class.
        /// </summary>
        public int achievementId = -1;
        public int itemMallId = -1;
        public Texture[] textures;
        public Texture subTitleTexture;
        public GameObject displayBody;
        public GameObject body;

        /// <summary>
        /// One-based level: n selects levelUpAttr[n-1], and 0 means no level row is available.
        /// </summary>
        public int enabledLevel;
        public UnlockAttr unlockAttr;
        public LevelUpAttr[] levelUpAttr;

        public GameObject GetDisplay() { return displayBody; }

        public void SetEnabledLevel(int level)
        {
            enabledLevel = level;
        }

        /// <summary>
        /// Level 1 maps to index 0; levels below 1 or above the row count return null. Example:
        /// with 3 rows, level 3 returns levelUpAttr[2] and level 4 returns null. Every part class
        /// uses this same mapping.
        /// </summary>
        public LevelUpAttr getLevelUpAttr(int level)
        {
            if (level > 0 && levelUpAttr.Length >= level)
            {
                return levelUpAttr[level - 1];
            }
            else
            {
                return null;
            }
        }

    }
    [System.Serializable]
    public class AttrBooster
    {
        public int achievementId = -1;
        public int itemMallId = -1;
        public Texture[] textures;
        public Texture subTitleTexture;
        public GameObject booster;
        public Booster.BoosterType type;

        public int enabledLevel;
        public LevelUpAttr[] levelUpAttr;

        public GameObject GetDisplay() { return booster; }

        public void SetEnabledLevel(int level)
        {
            enabledLevel = level;
        }

        /// <summary>
        /// Reads slot from the current enabledLevel row. A part with no row at that level counts as
        /// 0 slots, which makes SetBoosterId clear every extra slot.
        /// </summary>
        public int getSlotCount(){
            LevelUpAttr attr = getLevelUpAttr(enabledLevel);
            if(attr != null){
                return attr.slot;
            } else {
                return 0;
            }
        }
        /// <summary>
        /// Same fallback as getSlotCount: no row for the current level gives speed 0.
        /// </summary>
        public int getSpeed()
        {
            LevelUpAttr attr = getLevelUpAttr(enabledLevel);
            if (attr != null)
            {
                return attr.speed;
            }
            else
            {
                return 0;
            }
        }
        public LevelUpAttr getLevelUpAttr(int level)
        {
            if (level > 0 && levelUpAttr.Length >= level)
            {
                return levelUpAttr[level - 1];
            }
            else
            {
                return null;
            }
        }
    }

    [System.Serializable]
    public class AttrMainWeapon
    {
        public int achievementId = -1;
        public int itemMallId = -1;
        public Texture[] textures;
        public Texture subTitleTexture;
        public Texture changeGunBtnTexture;
        public GameObject gun;
        public GunAttrProperty gunProperty;
        public SwordProperty[] swordProperty;        

        public Gun.GunType type1;
        public SwordType type2;

        public int enabledLevel;
        public LevelUpAttr[] levelUpAttr;

        public GameObject GetDisplay() { return gun; }
        public void SetEnabledLevel(int level)
        {
            enabledLevel = level;
        }

        /// <summary>
        /// No row for the current level gives sword level 0.
        /// </summary>
        public int getSwordLevel()
        {
            LevelUpAttr attr = getLevelUpAttr(enabledLevel);
            if (attr != null)
            {
                return attr.swordLevel;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Picks the sword entry for the current level. Levels out of range, including 0, fall back
        /// to the first entry, so swordProperty needs at least one element or the indexing throws.
        /// Example: enabledLevel 2 with three entries returns swordProperty[1]; enabledLevel 5
        /// returns swordProperty[0].
        /// </summary>
        public SwordProperty getSwordProperty()
        {
            if (enabledLevel > 0 && swordProperty.Length >= enabledLevel)
            {
                return swordProperty[(enabledLevel - 1)];
            }
            else
            {
                return swordProperty[0];
            }
        }
        public LevelUpAttr getLevelUpAttr(int level)
        {
            if (level > 0 && levelUpAttr.Length >= level)
            {
                return levelUpAttr[level - 1];
            }
            else
            {
                return null;
            }
        }
    }
    public enum SwordType { ShortSword = 1, MediumSword=2, LongSword=3}

    [System.Serializable]
    public class AttrSubWeaponA
    {
        public int achievementId = -1;
        public int itemMallId = -1;
        public Texture[] textures;
        public Texture subTitleTexture;
        public GameObject subWeapon;
        public GunAttrProperty gunProperty;
        public Gun.GunType type1;
        public Gun.GunDir type2;

        public int enabledLevel;
        public LevelUpAttr[] levelUpAttr;

        /// <summary>
        /// Sub weapon A and sub weapon B share the same layout, and both use subWeapon as their
        /// display object.
        /// </summary>
        public GameObject GetDisplay() { return subWeapon; }
        public void SetEnabledLevel(int level)
        {
            enabledLevel = level;
        }
        
        public LevelUpAttr getLevelUpAttr(int level)
        {
            if (level > 0 && levelUpAttr.Length >= level)
            {
                return levelUpAttr[level - 1];
            }
            else
            {
                return null;
            }
        }
    }

    [System.Serializable]
    public class AttrSubWeaponB
    {
        public int achievementId = -1;
        public int itemMallId = -1;
        public Texture[] textures;
        public Texture subTitleTexture;
        public GameObject subWeapon;
        public GunAttrProperty gunProperty;
        public Gun.GunType type1;
        public Gun.GunDir type2;

        public int enabledLevel;
        public LevelUpAttr[] levelUpAttr;

        public GameObject GetDisplay() { return subWeapon; }
        public void SetEnabledLevel(int level)
        {
            enabledLevel = level;
        }        
        public LevelUpAttr getLevelUpAttr(int level)
        {
            if (level > 0 && levelUpAttr.Length >= level)
            {
                return levelUpAttr[level - 1];
            }
            else
            {
                return null;
            }
        }
    }

    [System.Serializable]
    public class AttrCore
    {
        public int achievementId = -1;
        public int itemMallId = -1;
        public Texture[] textures;
        public Texture subTitleTexture;

        public int enabledLevel;
        public LevelUpAttr[] levelUpAttr;
        
        /// <summary>
        /// Cores have no display object, so callers always get null from this method.
        /// </summary>
        public GameObject GetDisplay() { return null; }
        public void SetEnabledLevel(int level)
        {
            enabledLevel = level;
        }

        /// <summary>
        /// Same one-based mapping as AttrBody.getLevelUpAttr.
        /// </summary>
        public LevelUpAttr getLevelUpAttr(int level)
        {
            if (level > 0 && levelUpAttr.Length >= level)
            {
                return levelUpAttr[level - 1];
            }
            else
            {
                return null;
            }
        }
    }

    [System.Serializable]
    public class SpecIcon
    {
        public SpecIconType specIconType;
        public Texture[] textures;
    }

[System.Serializable]
public class AchievementProperty
{
	public AchType type;
	public AchMapType map;
	public AchMethodType method;
	public AchTargetType target;
	
	public int counter;
	public int timer;
	
	public Texture icon;
	public Texture desc;
	public Texture descPara;
	
	public int rewardMoney;
    public string gameCenterAchievementIdentifier;
}

    [System.Serializable]
    public class ItemMallProductProperty
    {
        public string requestProductIdentifier;
        public string requestProductTitle;
        public float requestProductPrice = 0.99f;
        public bool requestProductIsConsumable;
    }

#endregion

}
