using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes "Menu", "Loading" and "Gameplay", built in code as Unity's scene files would build them:
/// each object is named after the field it fills.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        MenuHandler menu = new GameObject("MenuHandler").AddComponent<MenuHandler>();
        Fill(menu, true, new Dictionary<string, int> { { "Anim", 5 }, { "levelBtnSprite", 2 }, { "level_btn", 32 }, { "lockLevel", 32 },
            { "drones", 4 }, { "selectedDronePos", 4 }, { "droneSelectionBtn", 2 }, { "_graphics_selected_btn", 2 }, { "graphicsBtn", 2 }, { "control_buttons", 2 } });
        menu.NotLock.AddComponent<RectTransform>();
        foreach (Button level in menu.level_btn)
        {
            level.interactable = false;
        }
        foreach (GameObject drone in menu.drones)
        {
            drone.AddComponent<Animator>();
        }
        foreach (GameObject panel in new[] { menu.SettingPanel, menu.LevelSelectionPanel, menu.shopPanel, menu.IAPpanel, menu.MoreGamePanel,
            menu.QuitPanel, menu.unlockLevelPanel, menu.not_enought, menu.Not_enough_money })
        {
            panel.SetActive(false);
        }
        menu.valume_handler_slider.value = 1;
        new GameObject("AdsScript").AddComponent<AdsScript>();
        new GameObject("UnityAdsRewardedButton").AddComponent<UnityAdsRewardedButton>().UnityVideoMsg = menu._currMoney_text;
        new GameObject("ShareApp").AddComponent<ShareApp>();
        ShareImage share = new GameObject("ShareImage").AddComponent<ShareImage>();
        share.promos = new GameObject("promos");
        share.promos.SetActive(false);
    }

    public static void Loading()
    {
        new GameObject("loadingScript").AddComponent<loadingScript>();
    }

    public static void Gameplay()
    {
        GameHandler game = new GameObject("GameHandler").AddComponent<GameHandler>();
        Fill(game, false, new Dictionary<string, int> { { "Levels", 14 }, { "Drones", 4 }, { "DronesPos", 31 }, { "_graphics_selected_btn", 2 },
            { "graphicsBtn", 2 }, { "control_buttons", 2 }, { "joysticks_controls", 2 }, { "buttons_controls", 2 } });
        game.valume_handler_slider.value = 1;
        foreach (GameObject drone in game.Drones)
        {
            drone.AddComponent<Rigidbody>();
            drone.AddComponent<Collider>();
            drone.AddComponent<DroneMovement>();
            drone.AddComponent<DroneGameHandler>();
            drone.AddComponent<PlayerHandler>();
            foreach (Type level in typeof(LevelGoal).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(LevelGoal))))
            {
                ((Behaviour)Add(drone, level)).enabled = false;
            }
        }
        for (int i = 1; i <= 31; i++)
        {
            new GameObject("Goal" + i).AddComponent<Collider>();
        }
        GameObject pyramid = new GameObject("Pyramid");
        pyramid.AddComponent<MeshCollider>();
        pyramid.AddComponent<peramidScale>();
        GameObject miniCam = new GameObject("MiniCam");
        miniCam.AddComponent<Animator>();
        miniCam.AddComponent<miniCamScript>();
    }

    /// <summary>
    /// Gives every public object, component and sprite field of the script a new object named after
    /// it; arrays get the size listed and distinct positions. GameObject fields start as active says.
    /// </summary>
    static void Fill(MonoBehaviour script, bool active, Dictionary<string, int> sizes)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (type != typeof(GameObject) && type != typeof(Sprite) && !type.IsSubclassOf(typeof(Component)))
            {
                continue;
            }
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, Make(type, field.Name, 0, active));
                continue;
            }
            Array items = Array.CreateInstance(type, sizes[field.Name]);
            for (int i = 0; i < items.Length; i++)
            {
                items.SetValue(Make(type, field.Name + "[" + i + "]", i, active), i);
            }
            field.SetValue(script, items);
        }
    }

    static object Make(Type type, string name, int index, bool active)
    {
        if (type == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        GameObject o = new GameObject(name);
        if (type == typeof(Button))
        {
            o.AddComponent<RectTransform>();
            o.AddComponent<Image>();
        }
        o.transform.position = new Vector3(10 * (index + 1), 0, 0);
        if (type == typeof(GameObject))
        {
            o.SetActive(active);
            return o;
        }
        return type == typeof(Transform) ? o.transform : Add(o, type);
    }

    static Component Add(GameObject o, Type type)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
    }
}
