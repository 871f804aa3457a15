/*
 * Keeps ready-made copies of prefabs under one inactive holder object that survives scene loads,
 * so gameplay can reuse instances instead of creating new ones. Init must run first: it creates
 * the name-to-prefab dictionary and the holder, and it can call Load, which loads a fixed list of
 * resources and makes a set number of copies of each through AddObject. PickObject takes the first
 * free copy whose name matches, reparents it and resets its local position, and makes one more
 * copy when none is free. DropObject returns an instance by putting it back under the holder.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool que gerencia objetos.
/// </summary>
public static class Pool
{
    /// <summary>
    /// Maps each prefab's name to the prefab passed to AddObject, so PickObject can make an extra
    /// copy when none of that name is free; a later prefab with the same name replaces the earlier
    /// entry.
    /// </summary>
    private static Dictionary<string, GameObject> originalObjects;  // objetos originais
    /// <summary>
    /// Parent of every free instance. Because it is inactive, its children are inactive in the
    /// hierarchy while they sit in the pool.
    /// </summary>
    private static GameObject _poolManager = null; // obejto que agrupa todos os objetos do pool
    /// <summary>
    /// Set only at the end of Load, so Init returns early only after a full Load has finished.
    /// </summary>
    private static bool isInitiated; // flag que verifica se ja foi carregado o pool

    public static void Init(bool load = false)
    {
        // Until Load has completed, every call makes a fresh dictionary and a new holder object.
        if (isInitiated == true)
        {
            return;
        }

        // cria a colecao de objetos
        originalObjects = new Dictionary<string, GameObject>();

        // para fazer o controle do pool
        _poolManager = new GameObject("_Pool");
        // The holder is deactivated before any clone is parented to it, so clones never run while
        // they are pooled.
        _poolManager.SetActive(false);
        // marca o gerente de pool para nao ser destruido
        GameObject.DontDestroyOnLoad(_poolManager);

        // With load left false, the caller must call Load or AddObject itself before picking
        // anything.
        if (load == true)
        {
            Load();
        }
    }

    /// <summary>
    /// The progress callback, when given, gets the fixed fractions 0.1, 0.3, 0.5, 0.6, 0.7, 0.9 and
    /// 1 at checkpoints, not values measured from work done. If a path fails to load, the as-cast
    /// yields null, AddObject throws, and Load stops before isInitiated is set.
    /// </summary>
    public static void Load(System.Action<float> progress = null)
    {
        AddObject(Resources.Load("road_objects/car_01") as GameObject, 5);
        AddObject(Resources.Load("road_objects/car_02") as GameObject, 5);
        AddObject(Resources.Load("road_objects/car_03") as GameObject, 5);
        AddObject(Resources.Load("road_objects/container_01") as GameObject, 10);
        AddObject(Resources.Load("road_objects/container_02") as GameObject, 7);
        AddObject(Resources.Load("road_objects/ramp") as GameObject, 8);

        if (progress != null)
        {
            progress(0.1f);
        }
        AddObject(Resources.Load("road_objects/obstacle_barricade_01") as GameObject, 7);
        AddObject(Resources.Load("road_objects/obstacle_barricade_02") as GameObject, 7);
        AddObject(Resources.Load("road_objects/obstacle_barricade_03") as GameObject, 7);
        AddObject(Resources.Load("road_objects/obstacle_barricade_04") as GameObject, 7);

        AddObject(Resources.Load("road_objects/coin_replicator") as GameObject, 12);
        // Coins get the largest count; if all 100 are out at once, PickObject makes more one at a
        // time.
        AddObject(Resources.Load("road_objects/coin") as GameObject, 100);

        AddObject(Resources.Load("road_objects/zombie_01") as GameObject, 8);
        AddObject(Resources.Load("road_objects/zombie_02") as GameObject, 8);
        AddObject(Resources.Load("road_objects/zombie_03") as GameObject, 8);

        if (progress != null)
        {
            progress(0.3f);
        }
        //reservando pra mostrador de power ups no hud
        AddObject(Resources.Load("road_objects/powerup") as GameObject, 3);

        //pool do tutorial
        AddObject(Resources.Load("road_objects/box_double_pistols") as GameObject, 3);
        AddObject(Resources.Load("road_objects/box_instant_rage") as GameObject, 3);
        AddObject(Resources.Load("road_objects/box_jet_boots") as GameObject, 3);
        AddObject(Resources.Load("road_objects/box_magnetic_backpack") as GameObject, 3);
        AddObject(Resources.Load("road_objects/RoadTutorialTrigger") as GameObject, 3);
        

        if (progress != null)
        {
            progress(0.5f);
        }

        AddObject(Resources.Load("road_decorations/bloco_base_militar") as GameObject, 1);
        AddObject(Resources.Load("road_decorations/bloco_01") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_02") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_03") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_04") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_05") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_06") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_07") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_08") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_09") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_10") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_bridge_01") as GameObject, 3);
        AddObject(Resources.Load("road_decorations/bloco_bridge_01_01") as GameObject, 4);
        AddObject(Resources.Load("road_decorations/bloco_tunnel_01") as GameObject, 2);
        AddObject(Resources.Load("road_decorations/bloco_tunnel_01_01") as GameObject, 4);

        if (progress != null)
        {
            progress(0.6f);
        }

        AddObject(Resources.Load("prefabs/gui/MainPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/ShopPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/InGamePanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/GameoverPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/MissionsPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/SettingsPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/MissionCompletePanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/MePanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/FriendsPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/PausePanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/GlobalPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/PresentationPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/DoubleCoinsPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/NewHighScorePanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/Popups/ConfirmWindow") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/Popups/RateWindow") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/Popups/WaitWindow") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/NotificationsPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/AdsBlackPanel") as GameObject, 1);
        AddObject(Resources.Load("prefabs/gui/DailyEventsPanel") as GameObject, 1);
     
        if (progress != null)
        {
            progress(0.7f);
        }
        // 0.7 and 0.9 are reported one after the other with no loading in between.
        if (progress != null)
        {
            progress(0.9f);
        }

        AddObject(Resources.Load("particles/CFXM2_PowerAura") as GameObject, 3);
        AddObject(Resources.Load("particles/CFXM2_PickupStar") as GameObject, 3);
        AddObject(Resources.Load("particles/CFXM2_BloodHeavy") as GameObject, 20);
        AddObject(Resources.Load("particles/CFXM2_Soul Red") as GameObject, 10);
        AddObject(Resources.Load("particles/CFXM2_GroundRockHit") as GameObject, 10);
        AddObject(Resources.Load("particles/CFXM2_GroundWoodHit_Front") as GameObject, 5);
        AddObject(Resources.Load("particles/CFXM2_BloodPuddle") as GameObject, 10);

        // Unlike the prefab loads, a missing texture does not throw here; noUserPic is simply left
        // null.
        noUserPic = Resources.Load("textures/no_user_pic") as Texture2D;

        if (progress != null)
        {
            progress(1f);
        }

        isInitiated = true;
    }

    /// <summary>
    /// Registers the prefab under its name, then makes count copies as children of the holder. It
    /// returns the last copy, or null when count is zero or negative; for example, count 3 for a
    /// prefab named "coin" adds three children named "coin" and returns the third.
    /// </summary>
    public static GameObject AddObject(GameObject originalObject, int count)
    {
        GameObject newObject = null;

        if (originalObject == null)
        {
            throw new System.ArgumentException("Parameter cannot be null", "originalObject");
        }

        // Indexer assignment overwrites an existing key instead of throwing, so registering the
        // same prefab twice only adds more copies.
        originalObjects[originalObject.name] = originalObject;

        for (int i = 0; i < count; i++)
        {
            newObject = (GameObject)GameObject.Instantiate(originalObject);
            newObject.transform.parent = _poolManager.transform;
            // Instantiate appends "(Clone)" to the name. Removing it makes "car_01(Clone)" become
            // "car_01", so PickObject can match children against the plain prefab name.
            newObject.gameObject.name = newObject.gameObject.name.Replace("(Clone)", string.Empty);
        }

        return newObject;
    }

    /// <summary>
    /// Scans the holder's children in order and takes the first whose name equals gameObjectName
    /// exactly, so each pick costs time in proportion to the number of pooled instances.
    /// </summary>
    public static GameObject PickObject(string gameObjectName, GameObject newParent = null)
    {
        GameObject newObject = null;

        for (int i = 0; i < _poolManager.transform.childCount; i++)
        {
            if (_poolManager.transform.GetChild(i).gameObject.name == gameObjectName)
            {
                newObject = _poolManager.transform.GetChild(i).gameObject;
                break;
            }
        }

        // caso nao tenha nenhum objeto do tipo no pool,
        // cria mais 1 para nao quebrar o jogo
        if (newObject == null)
        {
            // A name that was never registered throws. A name that is registered but has every
            // copy in use gets one new copy.
            if (!originalObjects.ContainsKey(gameObjectName))
            {
                throw new System.InvalidOperationException("Objeto nao encontrado no pool : " + gameObjectName);
            }

            // The new copy is briefly a child of the holder and is moved out by the parenting step
            // below.
            newObject = AddObject(originalObjects[gameObjectName], 1);
        }

        if (newParent != null)
        {
            // da parent a ele
            newObject.transform.parent = newParent.transform;
        }
        else
        {
            // With no parent given, the object goes to the scene root. That takes it out of the
            // inactive holder, so it becomes active in the hierarchy if its own active flag is
            // set.
            newObject.transform.parent = null;
        }
        

        // sempre muda a posicao local para ele ficar no mesmo lugar nao importando o parent
        newObject.transform.localPosition = Vector3.zero;

        // Returns an object that is no longer under the holder, so a later PickObject won't hand
        // out the same instance until DropObject returns it.
        return newObject;
    }

    /// <summary>
    /// Only reparents the object. Its active flag, rotation and other state are kept. Nothing
    /// checks that the object came from the pool, and any dropped object whose name matches can
    /// later be handed out by PickObject.
    /// </summary>
    public static void DropObject(GameObject o)
    {
        o.transform.parent = _poolManager.transform;
    }
    /// <summary>
    /// Null until Load has run.
    /// </summary>
    public static Texture2D noUserPic;
}
