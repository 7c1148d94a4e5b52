/*
 * Reads the saved selections from save index 0 on start: level, car, three weapons, weapon
 * upgrades and special upgrades. OnStart writes them back and loads the test scene behind a
 * loading indicator. Escape quits, and a left click only logs.
 */
using UnityEngine;

public class SelectBehaviour : MonoBehaviour {

    private int _selectedLevel;
    private int _selectedCar;

    private int _selectedWeapon0;
    private int _selectedWeapon1;
    private int _selectedWeapon2;

    private int _selectedWeaponFireRate;
    private int _selectedWeaponFirePower;
    private int _selectedWeaponFireRepulsion;

    private int _selectedSpecialQuantity;
    private int _selectedSpecialPower;

	// Use this for initialization
	void Start () {
        // The shared save index is set before reading; with SavedProgress's static state, other
        // code could change it before OnStart saves.
        SavedProgress._saveIndex = 0;
        SavedProgress.readSelects(out _selectedLevel, out _selectedCar,
            out _selectedWeapon0, out _selectedWeapon1, out  _selectedWeapon2, out _selectedWeaponFireRate,
            out _selectedWeaponFirePower, out _selectedWeaponFireRepulsion,
        out _selectedSpecialQuantity, out _selectedSpecialPower);

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            LoggerManager.Info("mouse Clicked");
        }
	}

    public void OnStart()
    {
        // Nothing in this class changes these fields, so the values read in Start are saved back
        // as they were.
        SavedProgress.saveSelects(_selectedLevel, _selectedCar,
            _selectedWeapon0, _selectedWeapon1, _selectedWeapon2, _selectedWeaponFireRate,
            _selectedWeaponFirePower, _selectedWeaponFireRepulsion,
            _selectedSpecialQuantity, _selectedSpecialPower);

        LoadingIndicatorHelper.ShowIndicator(string.Empty, "Loading...");
        Application.LoadLevel("testscene");
    }

}
