/*
 * The garage's item-mall pane, like ItemmallBuyPaneInGame: it offers money or energy when a part
 * costs more than the purse holds, and the unlock of the next map. Yes requests the product
 * through ItemMallManager; a purchase takes effect through IronSlaysMain.
 */
using UnityEngine;

public class ItemmallBuyPane : CustomLabel {
	/// <summary>
	/// The offers' texts: energy, map unlock, money.
	/// </summary>
	public Texture[] labelList;

	private IronSlaysMain ironSlaysMain;
	private GUITexture[] guiLabel;
	private GUITexture guiTextureLabel;
	private GUITextureButton yesButton;
	private GUITextureButton noButton;

	private bool display;
	private string productIdentifier;

	private static ItemmallBuyPane _instance;

	/// <summary>
	/// The first pane to wake keeps the instance; any later copy destroys its own object and never
	/// registers.
	/// </summary>
	private void Awake() {
		if (_instance != null) {
			Destroy(gameObject);
			return;
		}
		_instance = this;
	}

	/// <summary>
	/// Only the live instance unhooks its purchase handler, so the static store event stops calling
	/// into a destroyed pane.
	/// </summary>
	private void OnDestroy() {
		if (_instance == this) {
			ItemMallManager._msgProductPurchasedEvent -= MsgProductPurchased;
			_instance = null;
		}
	}

	public static ItemmallBuyPane Instance {
		get { return _instance; }
	}

	void Start () {
		ironSlaysMain = GameObject.FindWithTag("IronSlaysMain").GetComponent<IronSlaysMain>();
		guiLabel = GetComponentsInChildren<GUITexture>();
		guiTextureLabel = transform.Find("Label").gameObject.GetComponent<GUITexture>();
		yesButton = transform.Find("YesButton").gameObject.GetComponent<GUITextureButton>();
		noButton = transform.Find("NoButton").gameObject.GetComponent<GUITextureButton>();

		yesButton.buttonEventHandler += OnButtonClick;
		noButton.buttonEventHandler += OnButtonClick;
		ItemMallManager._msgProductPurchasedEvent += MsgProductPurchased;

		setDisplay(false);
	}

	/// <summary>
	/// Either button hides the pane, but only Yes sends the pending product; without a store it is
	/// dropped silently. The result arrives later through MsgProductPurchased.
	/// </summary>
	private void OnButtonClick(string buttonName) {
		if (buttonName == "Yes") {
			ItemMallManager itemMallManager = ItemMallManager.Instance();
			if (itemMallManager != null) {
				itemMallManager.MsgRequestPurchase(productIdentifier);
			}
		}
		setDisplay(false);
	}

	public void unlockMapStage() {
		offer("unlockstage", labelList[1]);
	}

	/// <summary>
	/// Offers money when money is short, else energy.
	/// </summary>
	public void buyMoneyOrEnergy(bool isNotEnoughMoney, bool isNotEnoughEnegy) {
		// Money comes first: when both are short, only money is offered, and when neither is
		// short, nothing shows.
		if (isNotEnoughMoney) {
			offer("buymoney150000", labelList[2]);
		} else if (isNotEnoughEnegy) {
			ItemMallManager itemMallManager = ItemMallManager.Instance();
			// The CM method sells a 10-energy product and the others a 15-energy one;
			// MsgProductPurchased credits by product id, so both names must stay matched.
			bool isCM = itemMallManager != null && itemMallManager.androidPayMethod == ItemMallManager.AndroidPayMethod.CM;
			offer(isCM ? "enegy10" : "enegy15", labelList[0]);
		}
	}

	private void offer(string product, Texture label) {
		productIdentifier = ItemMallManager.productPrefix + product;
		guiTextureLabel.texture = label;
		setDisplay(true);
	}

	private void setDisplay(bool display) {
		foreach (GUITexture guiTexture in guiLabel) {
			guiTexture.enabled = display;
		}
		yesButton.gameObject.active = display;
		noButton.gameObject.active = display;
		this.display = display;
	}

	public bool IsDisplay {
		get { return display; }
	}

	private void MsgProductPurchased(string productIdAndQty) {
		// The store sends "product,quantity"; only the product part is used, and the quantity is
		// ignored.
		string product = productIdAndQty.Split(',')[0];
		if (product == ItemMallManager.productPrefix + "buymoney150000") {
			ironSlaysMain.UpdateMoney(150000);
		} else if (product == ItemMallManager.productPrefix + "enegy15") {
			ironSlaysMain.UpdateEnegy(15);
		} else if (product == ItemMallManager.productPrefix + "enegy10") {
			ironSlaysMain.UpdateEnegy(10);
		} else if (product == ItemMallManager.productPrefix + "unlockstage") {
			// Unlocking grants 80000 money, sets UnlockedStage to 1 so SeaBase passes
			// IsGameLevelUnlocked, and counts as the Jungle's finish.
			ironSlaysMain.UpdateMoney(80000);
			ironSlaysMain.UnlockedStage = 1;
			ironSlaysMain.UpdateGameFinished(RobotSelection.AchMapType.Jungle, false);
		} else {
			// Products not listed here, such as item-mall parts, leave the purchase count alone.
			return;
		}
		// This count feeds the PurchaseItemMall achievements checked in StartFactory.GetAchieved.
		ironSlaysMain.UpdateItemmallCount();
	}
}
