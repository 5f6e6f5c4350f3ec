/*
 * Exposes a Java billing interface's static methods through a lazily created singleton that holds
 * one class handle. InitializeApp hands the Java side the current Unity activity, while the other
 * methods pass index strings and flags straight through. BillingResult gives names to integer
 * result codes.
 */
using UnityEngine;

public class CmBillingAndroid {
	private static CmBillingAndroid _instance;
	
	/// <summary>
	/// Created along with the single instance, so the Java class is looked up on first Instance
	/// access.
	/// </summary>
	private AndroidJavaClass klass = new AndroidJavaClass("cn.emagsoftware.gamebilling.api.GameInterface");
	
	public static CmBillingAndroid Instance {
		get {
			if(_instance == null) {
				_instance = new CmBillingAndroid();
			}
			return _instance;
		}
	}
	
	public void InitializeApp() {
		InitializeApp(0);
	}
	
	public void InitializeApp(int time4Billing) {
		//创建Android UnityPlayer对象，引用主activity进程
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// A positive time4Billing selects the two-argument call. Zero, which is the value
				// InitializeApp() passes, or a negative value uses the activity-only call.
				if(time4Billing > 0) {
					klass.CallStatic("initializeApp", jo, time4Billing);
				}
				else{
					klass.CallStatic("initializeApp", jo);
				}
			}
		}
	}
	
	public bool GetActivateFlag(string index) {
		return klass.CallStatic<bool>("getActivateFlag", index);
	}
	
	public void SetActivateFlag(string index, bool flag) {
		klass.CallStatic("setActivateFlag", index, flag);
	}
	
	public bool IsMusicEnabled() {
		return klass.CallStatic<bool>("isMusicEnabled");
	}
	
	public void RunBillingView(bool useSms, bool isRepeated, string index) {
		klass.CallStatic("doBilling", useSms, isRepeated, index);
	}
	
	public int GetBillingResult(string index) {
		return klass.CallStatic<int>("getBillingResult", index);
	}
	
	public void ExitWithUI() {
		klass.CallStatic("exit");
	}
	
	//直接退出
	public void Exit () {
		klass.CallStatic("exitApp");
	}
	
	public class BillingResult {
		public const int NONE = 0;
		public const int SUCCESS = 1;
		public const int FAILED = 2;
		public const int CANCELLED = 3;
	}
}
