using UnityEngine;

/// <summary>
/// Menu item callback signature: one GameObject argument and no return value.
/// </summary>
public delegate void GuiScriptFunc(GameObject gameObject);
