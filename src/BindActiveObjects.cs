/*
 * Mirrors this component's enabled state onto the objects in bindList: each is activated on enable
 * and deactivated on disable.
 */
using UnityEngine;

public class BindActiveObjects : BaseObject {

    public GameObject[] bindList;

    protected override void OnEnable()
    {
        base.OnEnable();
        SetBindActive(true);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SetBindActive(false);
    }

    void SetBindActive(bool value)
    {
        foreach (var go in bindList)
        {
            // Null slots are skipped.
            if (go == null)
            {
                continue;
            }

            go.SetActive(value);
        }
    }
}
