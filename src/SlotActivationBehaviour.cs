/*
 * Shows one save slot on the slot menu. SetupSlot reads the slot from the settings manager and
 * shows either the new-game elements, or the continue elements with stage, coins, gas and retries.
 * Hardcore elements turn on once the slot's level reaches the level count. DeleteSlot asks through
 * an Android alert and, on confirmation, deletes the slot and redraws it.
 */
using UnityEngine;
public class SlotActivationBehaviour : MonoBehaviour
{
    public int _slotId;

    public GameObject _newGameElements;
    public GameObject _continueGameElements;
    public GameObject _hardcoreGameElements;

    /// <summary>
    /// Continue Game elements (textmeshes)
    /// </summary>
    public SpriteText _textStage;
    public SpriteText _textCoins;
    public SpriteText _textGas;
    public SpriteText _textRetries;

    public void SetupSlot()
    {
        var psmb = (PlayerSettingsManagerBehaviour) FindObjectOfType(typeof (PlayerSettingsManagerBehaviour));
        PlayerSlotSettings slot = psmb.GetSlot(_slotId);

        var levelSettings = GoogleLevelManager.GetLevelSettings();
        // This is 0 when no level settings are loaded; that skips the hardcore check and leaves
        // those elements as they were.
        int levelCount = levelSettings != null ? levelSettings._levelSettings.Count : 0;
            
        if (slot._level == 0)
        {
            // is new
            _newGameElements.SetActive(true);
            _continueGameElements.SetActive(false);
        }
        else
        {
            _newGameElements.SetActive(false);
            _continueGameElements.SetActive(true);

            _textStage.Text = slot._level.ToString();
            _textCoins.Text = slot._coins.ToString();
            _textGas.Text = slot._gas.ToString();
            _textRetries.Text = slot._retries.ToString();
        }
        
        if (levelCount > 0)
        {
            // number of rounds
            int round = slot._level / levelCount;

            if (round >= 1)
            {
                _hardcoreGameElements.SetActive(true);
            }
            else
            {
                _hardcoreGameElements.SetActive(false);
            }
        }
    }

    public void DeleteSlot()
    {
        // show alert box
        EtceteraAndroidManager.alertButtonClickedEvent += OnDeleteSlot;
        EtceteraAndroidManager.alertCancelledEvent += OnDeleteSlotCancelled;

        // The button labels are passed as No then Yes, and OnDeleteSlot checks for the literal
        // text Yes, so the labels must keep that spelling.
        EtceteraAndroid.showAlert("Warning", "Are you sure you want to delete this Settings?", "No", "Yes");
        
    }

    private void OnDeleteSlot(string buttonText)
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= OnDeleteSlot;
        EtceteraAndroidManager.alertCancelledEvent -= OnDeleteSlotCancelled;

        if (buttonText == "Yes")
        {
            // delete it
            LoggerManager.Info("Deleting slot");

            var psmb = (PlayerSettingsManagerBehaviour) FindObjectOfType(typeof (PlayerSettingsManagerBehaviour));
            psmb.DeleteSlot(_slotId);
            // Redraws the slot from the manager's data after the deletion.
            SetupSlot();
        }
    }

    private void OnDeleteSlotCancelled()
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= OnDeleteSlot;
        EtceteraAndroidManager.alertCancelledEvent -= OnDeleteSlotCancelled;
    }
}
