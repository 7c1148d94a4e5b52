using UnityEngine;

/// <summary>
/// Used by PanelUpgradeCategories to refresh the UpgradeConfig. switches from UI Layer to settings layer.
/// 
/// Is cotained in UIManager.
/// </summary>

public class UpgradeRequestRefresh : EventBase<int> {

}
