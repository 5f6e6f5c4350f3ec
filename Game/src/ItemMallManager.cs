/*
 * The in-app store, a kept singleton component on the "StartFactory" object. At start it creates
 * the receiver of its pay method's plug-in and initialises the plug-in; purchase requests go to
 * that plug-in, and its answers come back as this class's events. A newer copy, from the garage
 * loaded again, takes the place of the kept one.
 */
using UnityEngine;

public class ItemMallManager : MonoBehaviour {
	public enum AndroidPayMethod {UNICOM_VAC, CM, MMPAY_UNICOM_VAC};

	public AndroidPayMethod androidPayMethod;
	public string mmPayAppId;
	public string mmPayAppKey;

	/// <summary>
	/// What every product id of the game starts with.
	/// </summary>
	public static string productPrefix = "com.albelix.armorslays.";

	public delegate void MsgDelegate(string param);
	/// <summary>
	/// Raised with "product,quantity".
	/// </summary>
	public static event MsgDelegate _msgProductPurchasedEvent;
	public static event MsgDelegate _msgProductPurchasFailedEvent;
	public static event MsgDelegate _msgProductPurchasCancelledEvent;
	public static event MsgDelegate _msgReceiptValidateEvent;

	private static ItemMallManager _instance;

	public static ItemMallManager Instance() {
		return _instance;
	}

	void Awake () {
		if (_instance != null) {
			Destroy(_instance.gameObject);
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);

		if (androidPayMethod == AndroidPayMethod.CM) {
			new GameObject("CMPluginMsgManager").AddComponent<CMPluginMsgManager>();
			CMPluginMsgManager.purchaseOKEvent += PurchaseOK;
			CMPluginMsgManager.purchaseFailEvent += PurchaseFail;
			CMPluginMsgManager.purchaseCancelEvent += PurchaseCancel;
			CMPlugin.init();
			GameConfig.IS_ENABLE_MUSIC = CMPlugin.isBackgroundMusicEnable();
		} else if (androidPayMethod == AndroidPayMethod.MMPAY_UNICOM_VAC) {
			new GameObject("MMPayPluginMsgManager").AddComponent<MMPayPluginMsgManager>();
			MMPayPluginMsgManager.purchaseOKEvent += PurchaseOK;
			MMPayPluginMsgManager.purchaseFailEvent += PurchaseFail;
			MMPayPluginMsgManager.purchaseCancelEvent += PurchaseCancel;
			MMPayPlugin.init(mmPayAppId, mmPayAppKey);
		}
	}

	void OnDestroy () {
		CMPluginMsgManager.purchaseOKEvent -= PurchaseOK;
		CMPluginMsgManager.purchaseFailEvent -= PurchaseFail;
		CMPluginMsgManager.purchaseCancelEvent -= PurchaseCancel;
		MMPayPluginMsgManager.purchaseOKEvent -= PurchaseOK;
		MMPayPluginMsgManager.purchaseFailEvent -= PurchaseFail;
		MMPayPluginMsgManager.purchaseCancelEvent -= PurchaseCancel;
		if (_instance == this) {
			_instance = null;
		}
	}

	public void MsgRequestPurchase(string productIdentifier) {
		if (androidPayMethod == AndroidPayMethod.CM) {
			CMPlugin.purchase(productIdentifier);
		} else if (androidPayMethod == AndroidPayMethod.MMPAY_UNICOM_VAC) {
			MMPayPlugin.purchase(productIdentifier);
		} else {
			// No plug-in here serves the Unicom-only method.
			PurchaseFail(productIdentifier);
		}
	}

	private void PurchaseOK(string productIdentifier) {
		if (_msgProductPurchasedEvent != null) {
			_msgProductPurchasedEvent(productIdentifier + ",1");
		}
	}

	private void PurchaseFail(string param) {
		if (_msgProductPurchasFailedEvent != null) {
			_msgProductPurchasFailedEvent(param);
		}
	}

	private void PurchaseCancel(string param) {
		if (_msgProductPurchasCancelledEvent != null) {
			_msgProductPurchasCancelledEvent(param);
		}
	}
}
