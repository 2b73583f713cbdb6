/// <summary>
/// Keeps this object across scene loads and asks the hosting web page to initialise the Kongregate
/// API, if its support script is present.
/// </summary>
[System.Serializable]
public class KongregateBootstrap : UnityEngine.MonoBehaviour
{
 public void Awake ()
	{
			UnityEngine.Object.DontDestroyOnLoad(this);
			UnityEngine.Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" + " kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" + "}" );
			
	}
}
