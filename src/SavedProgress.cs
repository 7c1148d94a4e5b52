/*
 * Stores and restores ten integer selections in PlayerPrefs, under keys that end with the current
 * _saveIndex, so each index keeps its own slot. saveSelects writes every value and then flushes to
 * disk. readSelects reads the same ten keys back and gives 0 for any key that was never written.
 * Both methods read _saveIndex at the moment they are called, so it must be set to the wanted slot
 * before either call. If it changes between a save and a read, the read uses a different slot.
 */
using UnityEngine;

public static class SavedProgress
{
    /// <summary>
    /// Suffix added to every key, so with 1 the level key is "_selectedLevel1". As a public static
    /// field, it is shared by all callers.
    /// </summary>
    public static int _saveIndex = 1;

	/// <summary>
	/// Overwrites any existing values for the current slot, storing each argument as given with no
	/// range check.
	/// </summary>
	public static void saveSelects(int selectedLevel, int selectedCar, int selectedWeapon0, int selectedWeapon1, int selectedWeapon2, int selectedWeaponFireRate, int selectedWeaponFirePower, int selectedWeaponFireRepulsion, int selectedSpecialQuantity, int selectedSpecialPower)
	{
		PlayerPrefs.SetInt("_selectedLevel" + SavedProgress._saveIndex, selectedLevel);
		PlayerPrefs.SetInt("_selectedCar" + SavedProgress._saveIndex, selectedCar);
        PlayerPrefs.SetInt("_selectedWeapon0" + SavedProgress._saveIndex, selectedWeapon0);
        PlayerPrefs.SetInt("_selectedWeapon1" + SavedProgress._saveIndex, selectedWeapon1);
        PlayerPrefs.SetInt("_selectedWeapon2" + SavedProgress._saveIndex, selectedWeapon2);
		PlayerPrefs.SetInt("_selectedWeaponFireRate" + SavedProgress._saveIndex, selectedWeaponFireRate);
		PlayerPrefs.SetInt("_selectedWeaponFirePower" + SavedProgress._saveIndex, selectedWeaponFirePower);
		PlayerPrefs.SetInt("_selectedWeaponFireRepulsion" + SavedProgress._saveIndex, selectedWeaponFireRepulsion);
		PlayerPrefs.SetInt("_selectedSpecialQuantity" + SavedProgress._saveIndex, selectedSpecialQuantity);
		PlayerPrefs.SetInt("_selectedSpecialPower" + SavedProgress._saveIndex, selectedSpecialPower);
		// Writes the new values to disk right away instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A missing key yields 0, so to the caller a stored 0 looks the same as a slot that was never
	/// written.
	/// </summary>
	public static void readSelects(out int selectedLevel, out int selectedCar, out int selectedWeapon0, out int selectedWeapon1, out int selectedWeapon2, out int selectedWeaponFireRate, out int selectedWeaponFirePower, out int selectedWeaponFireRepulsion, out int selectedSpecialQuantity, out int selectedSpecialPower)
	{
		// GetInt alone would also return 0 for a missing key, and the HasKey check makes that
		// default explicit.
		selectedLevel = PlayerPrefs.HasKey("_selectedLevel" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedLevel" + SavedProgress._saveIndex) : 0;
		selectedCar = PlayerPrefs.HasKey("_selectedCar" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedCar" + SavedProgress._saveIndex) : 0;
		selectedWeapon0 = PlayerPrefs.HasKey("_selectedWeapon0" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedWeapon0" + SavedProgress._saveIndex) : 0;
        selectedWeapon1 = PlayerPrefs.HasKey("_selectedWeapon1" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedWeapon1" + SavedProgress._saveIndex) : 0;
        selectedWeapon2 = PlayerPrefs.HasKey("_selectedWeapon2" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedWeapon2" + SavedProgress._saveIndex) : 0;
		selectedWeaponFireRate = PlayerPrefs.HasKey("_selectedWeaponFireRate" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedWeaponFireRate" + SavedProgress._saveIndex) : 0;
		selectedWeaponFirePower = PlayerPrefs.HasKey("_selectedWeaponFirePower" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedWeaponFirePower" + SavedProgress._saveIndex) : 0;
		selectedWeaponFireRepulsion = PlayerPrefs.HasKey("_selectedWeaponFireRepulsion" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedWeaponFireRepulsion" + SavedProgress._saveIndex) : 0;
		selectedSpecialQuantity = PlayerPrefs.HasKey("_selectedSpecialQuantity" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedSpecialQuantity" + SavedProgress._saveIndex) : 0;
		selectedSpecialPower = PlayerPrefs.HasKey("_selectedSpecialPower" + SavedProgress._saveIndex) ? PlayerPrefs.GetInt("_selectedSpecialPower" + SavedProgress._saveIndex) : 0;
	}
}
