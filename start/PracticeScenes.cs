using System;
using Game;
using UnityEngine;
using UnityEngine.UI;
using static MissionScenes;

// The engine's part of loading the kiss and dance practice scenes: the objects each scene holds, with the serialized
// fields set as the engine's loader sets them, and the task scene's star bar. Scenes.Load uses it; the tests load
// the same scenes through it.
public static class PracticeScenes
{
    // The preset spots of an action's first bubbles (Images under ParentMiniBubble), clear of the action buttons' slots.
    static readonly Vector3[] s_BubbleSpots =
    {
        new Vector3(-60, 60, 0), new Vector3(80, 20, 0), new Vector3(-20, -90, 0),
        new Vector3(100, -120, 0), new Vector3(20, 200, 0), new Vector3(-300, -130, 0),
    };

    /// <summary>Composes the Kiss or the Dance scene; false for another.</summary>
    public static bool Load(string sceneName)
    {
        if (sceneName != "Kiss" && sceneName != "Dance")
            return false;
        bool kiss = sceneName == "Kiss";
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject root = new GameObject(sceneName);
        root.SetActive(false);
        GameGenericSceneBase scene = kiss ? (GameGenericSceneBase)root.AddComponent<KissSceneManager>() : root.AddComponent<DanceSceneManager>();
        Child(root, "MissionParent");
        scene.nextButton = Hidden(root, "ButtonNext");
        Set(scene, "handTipNextButton", Hidden(root, "NextHandTip"));

        // The action buttons' control: the bubbles' preset spots, the one-time hand tip, and a set of action buttons
        // for each role (shown for the current one), each action twice: a played button gives way to another of an
        // action not shown, and the kiss has three actions only.
        GameObject buttons = Child(root, "Buttons");
        PracticeUIButtonControl control = buttons.AddComponent<PracticeUIButtonControl>();
        GameObject spots = Child(buttons, "BubbleSpots");
        foreach (Vector3 spot in s_BubbleSpots)
            Child(spots, "Spot").AddComponent<Image>().transform.localPosition = spot;
        Set(control, "ParentMiniBubble", spots);
        Set(control, "handTip", Hidden(buttons, "HandTip"));
        foreach (string gender in new[] { "girl", "boy" })
        {
            GameObject set = Hidden(buttons, gender + "UIButton");
            Set(scene, gender + "UIButton", set);
            foreach (ActionType action in Enum.GetValues(typeof(ActionType)))
                if (kiss == action.ToString().StartsWith("Kiss"))
                    for (int i = 0; i < 2; i++)
                        ActionButton(set, action);
            Set(scene, gender + "CameraFollow", Hidden(root, gender + "Camera").AddComponent<CameraFollow>());
        }

        // The kiss: each role's set and pillow, the tips, Cupid's spot, and the particles of each action.
        if (kiss)
        {
            foreach (string field in new[] { "girlScene", "boyScene", "handTip", "handTip1" })
                Set(scene, field, Hidden(root, field));
            Set(scene, "cupidPos", Child(root, "CupidPos").transform);
            Set(scene, "m_GirlPillowAnimation", Hidden(root, "GirlPillow").AddComponent<Animation>());
            Set(scene, "m_BoyPillowAnimation", Hidden(root, "BoyPillow").AddComponent<Animation>());
            foreach (string particle in new[] { "kissAirParticle", "kissHandParticle", "kissPillowParticle", "kissAirParticle_Gril", "kissHandParticle_Gril", "kissPillowParticle_Gril" })
                Set(scene, particle, Child(root, particle).AddComponent<ParticleSystem>());
        }
        root.SetActive(true);
        AddStarBar();
        return true;
    }

    /// <summary>An action button: its background, fill and icon images and its particle.</summary>
    static void ActionButton(GameObject set, ActionType action)
    {
        ActionPlayAnimationButton button = Child(set, action.ToString()).AddComponent<ActionPlayAnimationButton>();
        Set(button, "m_GymType", action);
        foreach (string image in new[] { "m_ImageBG", "m_ImageFull", "m_ImageIcon" })
            Set(button, image, Child(button.gameObject, image).AddComponent<Image>());
        Set(button, "m_ButtonParticle", Child(button.gameObject, "Particle").AddComponent<ParticleSystem>());
    }

    /// <summary>An object the scene holds hidden until the game shows it.</summary>
    static GameObject Hidden(GameObject parent, string name)
    {
        GameObject go = Child(parent, name);
        go.SetActive(false);
        return go;
    }
}
