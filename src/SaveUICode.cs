using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Save indicator: fades in each time it is enabled, stays visible, then fades out and deactivates
/// itself.
/// </summary>
public class SaveUICode : MonoBehaviour {

	//Cache Component
	Image spriteImage;


	//When is enabled
	void OnEnable () {

		// Cached on the first enable, since the object is switched on again for every save.
		if(spriteImage == null)
			{
				//populate component
				spriteImage = GetComponent<Image>();
			}


			//use dotween
			spriteImage.DOFade(1.0f, 1.0f).SetEase(Ease.Linear).OnComplete(() => 
			        FadeBack()
			);//Closes  DOFade

		}
	
	void OnDisable () {
	}

	//Call this function when game is saved and UI need to dissapear
	void FadeBack(){
		
			//use dotween
			spriteImage.DOFade(0.0f, 0.6f).SetEase(Ease.Linear).SetDelay(3.0f).OnComplete(() => 
		            gameObject.SetActive(false)
		     );//Closes  DOFade

	}

}
