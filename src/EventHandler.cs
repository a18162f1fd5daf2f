/*
 * Declares the game's global events as static fields, so any script can subscribe to or raise them
 * without a reference; each wraps a delegate in EventListener or its one-argument generic form.
 */
using DalbeNix;
using System;
using UnityEngine;

public class EventHandler
{
    public static EventListener OnStart = new EventListener();
    public static EventListener<int> OnDeath = new EventListener<int>();
    public static EventListener OnGamePaused = new EventListener();
    public static EventListener<NonConsumableWeaponTypes> OnWeaponKill = new EventListener<NonConsumableWeaponTypes>();
    public static EventListener OnGameResume = new EventListener();
    public static EventListener OnEnemyDead = new EventListener();
    public static EventListener OnLevelComplete = new EventListener();
    public static EventListener OnLevelFail = new EventListener();
    public static EventListener OnPlayerSpawn = new EventListener();
    public static EventListener<GameObject> OnPlayerTransform = new EventListener<GameObject>();
    public static EventListener<Camera> OnCameraChange = new EventListener<Camera>();
    public static EventListener<int> OnWeaponBuild = new EventListener<int>();
    public static EventListener OnPartsPerchased = new EventListener();
    public static EventListener<int> OnBoostPurchased = new EventListener<int>();
}

public class EventListener
{
    Action actionListener;

    public void AddListener(Action listener)
    {
        // Delegates combine, so adding the same method twice makes it run twice per Send.
        actionListener += listener;
    }

    public void RemoveListener(Action listener)
    {
        // Removes one matching entry, the last one added; removing a method never added does
        // nothing.
        actionListener -= listener;
    }

    public void Send()
    {
        // With no listeners Send does nothing; a listener that throws stops the ones after it and
        // passes the exception to the caller.
        if (actionListener != null)
        {
            actionListener();
        }
    }
}

public class EventListener<T>
{
    Action<T> actionListener;

    public void AddListener(Action<T> listener)
    {
        actionListener += listener;
    }

    public void RemoveListener(Action<T> listener)
    {
        actionListener -= listener;
    }

    public void Send(T value)
    {
        if (actionListener != null)
        {
            actionListener(value);
        }
    }
}
