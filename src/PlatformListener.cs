/*
 * Receives platform callbacks as string messages on one scene object and republishes them as
 * static C# events. Each On method logs its argument, converts it where needed and raises the
 * matching event if a handler is subscribed. Instance finds or creates that object, so callers can
 * count on it existing. Because the events are static, subscriptions belong to the class rather
 * than to the object.
 */
using UnityEngine;

/**
 * プラットフォームからのコールバックを受け取るクラス 
 */
public class PlatformListener : MonoBehaviour {
	/// <summary>
	/// First looks for an existing PlatformListener in the loaded scenes. Only if none is found
	/// does it create a GameObject named PlatformListener, kept across scene loads with
	/// DontDestroyOnLoad.
	/// </summary>
	public static PlatformListener Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(PlatformListener)) as PlatformListener;
        if(_instance == null) {
          GameObject singletonObject = new GameObject("PlatformListener");
          _instance = singletonObject.AddComponent<PlatformListener>();
          DontDestroyOnLoad(singletonObject);
        }
      }
			return _instance;
		}
	}

  /**
   * リワード広告コールバック
   */
  public void OnRewardAd(string adPlacement) {
    Debug.Log("OnRewardAd " + adPlacement);
    // The event is raised only when it is non-null, which avoids a NullReferenceException when no
    // handler is registered.
    if (onRewardAdEvent != null && onRewardAdEvent.GetInvocationList().Length > 0) {
      onRewardAdEvent(adPlacement);
    }
  }

  /**
   * 課金完了コールバック
   */
  public void OnPayment(string paymentPlacement) {
    Debug.Log("OnPayment " + paymentPlacement);
    if (onPaymentEvent != null && onPaymentEvent.GetInvocationList().Length > 0) {
      onPaymentEvent(paymentPlacement);
    }
  }
  
  /**
   * サインイン完了コールバック
	 * Google Play Games専用
   */
  public void OnSigninSuccess(string str) {
    Debug.Log("OnSigninSuccess ");
    if (onSigninSuccess != null && onSigninSuccess.GetInvocationList().Length > 0) {
      // The incoming string is not passed on; subscribers always receive an empty string.
      onSigninSuccess(string.Empty);
    }
  }
  
  /**
   * 課金のチェック作業完了コールバック
	 */
  public void OnPaymentCheckValid(string isValid) {
    Debug.Log("OnPaymentCheckValid " + isValid);
    if (onPaymentCheckValidEvent != null && onPaymentCheckValidEvent.GetInvocationList().Length > 0) {
      // The comparison ignores case, so True and TRUE count as true; any other text gives false. A
      // null argument throws here once a handler is subscribed.
      if (isValid.ToLower().Equals("true")) {
        onPaymentCheckValidEvent(true);
      }
      else {
        onPaymentCheckValidEvent(false);
      }
    }
  }

  /**
   *  URLで遷移した時のコールバック
   */
  public void OnOpenUrl(string plusName) {
    Debug.Log("OnOpenUrl " + plusName);
    if (onOpenUrlEvent != null && onOpenUrlEvent.GetInvocationList().Length > 0) {
      onOpenUrlEvent(plusName);
    }
  }
  
  /**
   *  いいね状態確認のコールバック
   */
  public void OnLike(string plusName) {
    Debug.Log("OnLike " + plusName);
    if (onLikeEvent != null && onLikeEvent.GetInvocationList().Length > 0) {
      onLikeEvent(plusName);
    }
  }

  // iPhone専用
  public void OnNetworkStateChanged(string isValid) {
    Debug.Log("OnNetworkStateChanged " + isValid);
    if (onNetworkChangedEvent != null && onNetworkChangedEvent.GetInvocationList().Length > 0) {
      // Uses the same string-to-bool rule as OnPaymentCheckValid.
      if (isValid.ToLower().Equals("true")) {
        onNetworkChangedEvent(true);
      }
      else {
        onNetworkChangedEvent(false);
      }
    }
  }
  
  /**
   * Game Center認証のコールバック
	 * iPhone専用
   */
  public void OnPlayerRequested(string players) {
    Debug.Log("OnPlayerRequested " + players);
    if (onPlayersRequestedEvent != null && onPlayersRequestedEvent.GetInvocationList().Length > 0) {
      onPlayersRequestedEvent(players);
    }
  }
  
  /// <summary>
  /// Cached instance shared by every Instance call, filled on first access.
  /// </summary>
  static PlatformListener _instance;

  // リワード広告コールバックイベント
  public static event System.Action<string> onRewardAdEvent;

  // 課金完了コールバックイベント
  public static event System.Action<string> onPaymentEvent;

  // 課金のチェック作業完了コールバックイベント
  public static event System.Action<bool> onPaymentCheckValidEvent;

  // URLで遷移した時のコールバックイベント
  public static event System.Action<string> onOpenUrlEvent;

  // いいね状態確認のコールバックイベント
  public static event System.Action<string> onLikeEvent;

  // Game Create 作成成功コールバック
  public static event System.Action<string> onCreateSuccessEvent;

  // ネットワークステータス変更のコールバックイベント
  public static event System.Action<bool> onNetworkChangedEvent;

  // Game Center認証のコールバックイベント
  public static event System.Action<string> onPlayersRequestedEvent;

  // サインイン完了コールバックイベント
  public static event System.Action<string> onSigninSuccess;
}
