/*
 * On start, initializes the appnextAndroid plugin, calls addMoreGamesRight, and picks what to show
 * by loaded level index. Levels 0 to 4 get showMoreGames, levels 2 and 3 also get showPopup, and
 * any other level hides both.
 */
using UnityEngine;

public class appnext_reklam : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		appnextAndroid.init("YOUR_APPNEXT_APP_ID");
        appnextAndroid.addMoreGamesRight();


        if (Application.loadedLevel == 0)
        {
            appnextAndroid.showMoreGames();
        }
        else if (Application.loadedLevel == 1)
        {
            appnextAndroid.showMoreGames();
        }
        else if (Application.loadedLevel == 2)
        {
            appnextAndroid.showMoreGames();
            appnextAndroid.showPopup();
        }
        else if (Application.loadedLevel == 3)
        {
            appnextAndroid.showMoreGames();
            appnextAndroid.showPopup();
        }
        else if (Application.loadedLevel == 4)
        {
            appnextAndroid.showMoreGames();
        }
        else
        {
            appnextAndroid.hideMoreGames();
            appnextAndroid.cancelPopup();
        }
    }
}
