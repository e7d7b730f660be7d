using UnityEngine;


/// <summary>
/// Test screen for the billing plugin; each button calls one store action, and everything is drawn
/// again every OnGUI pass.
/// </summary>
public class IABUIManager : MonoBehaviour
{
	void OnApplicationQuit()
	{
		// Stops the billing service once the app quits.
		IABAndroid.stopBillingService();
	}


	void OnGUI()
	{
		float y = 5;
		float x = 5;
		// Small screens (both sides under 800) get 160x40 buttons, others 320x80; e.g. 1280x720
		// gets 320x80 because the width is not under 800.
		float width = ( Screen.width < 800 && Screen.height < 800 ) ? 160 : 320;
		float height = ( Screen.width < 800 && Screen.height < 800 ) ? 40 : 80;
		// Each button sits one height plus 10 pixels below the previous one.
		float buttonVerticalSpace = height + 10;

		if( GUI.Button( new Rect( x, y, width, height ), "Initialize IAB" ) )
		{
			var key = "your public key from the Android developer portal here";
			IABAndroid.init( key );
		}
		// The y += inside the Rect moves down before drawing, so each button lands below the one
		// before.
		if( GUI.Button( new Rect( x, y += buttonVerticalSpace, width, height ), "Test Purchase" ) )
		{
			// note that "android.test.purchased" is a default productId that Google serves back as succcessful for use in testing. Normal products will not register as they are not yet published
			IABAndroid.purchaseProduct( "android.test.purchased", "my magical payload of extra data" );
		}
		if( GUI.Button( new Rect( x, y += buttonVerticalSpace, width, height ), "Test Refund" ) )
		{
			IABAndroid.purchaseProduct( "android.test.refunded" );	
		}
		if( GUI.Button( new Rect( x, y += buttonVerticalSpace, width, height ), "Test Unavailable Item" ) )
		{
			IABAndroid.purchaseProduct( "android.test.item_unavailable" );
		}
		if( GUI.Button( new Rect( x, y += buttonVerticalSpace, width, height ), "Restore Transactions" ) )
		{
			IABAndroid.restoreTransactions();
		}


		// The second column is right-aligned with a 5 pixel margin, and y restarts at the top.
		x = Screen.width - width - 5;
		y = 5;
		if( GUI.Button( new Rect( x, y, width, height ), "Purchase Real Product" ) )
		{
			IABAndroid.purchaseProduct( "com.prime31.testproduct" ); // com.prime31.testproduct is my real product on the store if you need a valid product id to test with.
		}
		if( GUI.Button( new Rect( x, y += buttonVerticalSpace, width, height ), "Enable High Details Logs" ) )
		{
			IABAndroid.enableLogging( true );
			Debug.LogWarning( "YOU HAVE ENABLED HIGH DETAIL LOGS. DO NOT DISTRIBUTE THE GENERATED APK PUBLICLY. IT WILL DUMP SENSITIVE INFORMATION TO THE CONSOLE!" );
		}
		if( GUI.Button( new Rect( x, y += buttonVerticalSpace, width, height ), "Quit and Crash App (for testing)" ) )
		{
			Application.Quit();
		}
	}
}
