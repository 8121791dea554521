// Does the engine's part and no more: builds what the scene would hold, starts the scripts and
// turns input lines into clicks and prompt calls.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene(args);
foreach (var mesh in scene.Character.MeshesToActivate)
    Console.WriteLine(mesh.name + (mesh.GetComponent<SkinnedMeshRenderer>().enabled ? " enabled" : " disabled"));

string line;
while ((line = Console.ReadLine()) != null)
{
    if (line == "yes")
        scene.Yes.onClick.Invoke();
    else if (line == "no")
        scene.No.onClick.Invoke();
    else
    {
        const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        var prompt = typeof(MainMenuPopUp).GetMethod(line, declared, Type.EmptyTypes) ?? typeof(MainMenuPopUp).GetMethod(line, declared, new[] { typeof(Action) });
        if (prompt == null)
            Console.WriteLine("no such prompt: " + line);
        else
            prompt.Invoke(MainMenuPopUp.instance, prompt.GetParameters().Length == 0 ? null : new object[] { (Action)(() => Console.WriteLine(prompt.Name + " action")) });
    }
    Console.WriteLine(scene.State());
}

/// <summary>
/// The objects a scene would hold, the popup's serialized fields set as the engine's loader would.
/// </summary>
public class Scene
{
    public readonly MeshEnableScript Character;
    public readonly MainMenuPopUp Popup;
    public readonly GameObject Dialog = new GameObject("Dialog");
    public readonly Text Heading = Make<Text>("Heading"), Instruction = Make<Text>("Instruction");
    public readonly Button Yes = Make<Button>("Yes"), No = Make<Button>("No");

    public Scene(params string[] meshNames)
    {
        Application.identifier = "com.example.mainmenu";
        Character = Make<MeshEnableScript>("Character");
        Character.MeshesToActivate = meshNames.Select(name =>
        {
            var mesh = new GameObject(name);
            mesh.AddComponent<SkinnedMeshRenderer>().enabled = false;
            return mesh;
        }).ToArray();

        Popup = Make<MainMenuPopUp>("PopUp");
        foreach (var button in new[] { Yes, No })
            Make<Text>("Label").transform.SetParent(button.transform);
        foreach (var (field, value) in new (string, object)[] { ("Dialog", Dialog), ("headingText", Heading), ("instructionText", Instruction), ("positiveButton", Yes), ("negativeButton", No) })
            typeof(MainMenuPopUp).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Popup, value);

        // Then Start on both scripts, as the engine calls it before the first frame.
        Character.gameObject.SendMessage("Start");
        Popup.gameObject.SendMessage("Start");
    }

    /// <summary>
    /// The popup's state as the example prints it after each input line.
    /// </summary>
    public string State()
    {
        return string.Join(" | ", Popup.gameObject.name, Heading.text, Instruction.text,
            Yes.GetComponentInChildren<Text>().text + "/" + No.GetComponentInChildren<Text>().text, Dialog.activeSelf ? "shown" : "hidden");
    }

    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
