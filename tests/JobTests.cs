/*
 * Tests the popup and mesh scripts through the Scene harness: each test builds a fresh scene, runs
 * a prompt method on the popup and then drives Yes and No by invoking their click events. The
 * expected prompt texts are checked against Scene.State's pipe-joined string, while the dialog's
 * shown or hidden state is read directly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that no two tests share MainMenuPopUp.instance or standard output at once.
public class JobTests
{
    public JobTests()
    {
        // xUnit makes a new instance per test, so clearing the static here lets each test's first
        // Scene register its own popup.
        MainMenuPopUp.instance = null;
    }

    [Fact]
    public void StartHidesTheDialogAndKeepsTheFirstInstance()
    {
        var first = new Scene();
        Assert.False(first.Dialog.activeSelf);
        Assert.Same(first.Popup, MainMenuPopUp.instance);

        var second = new Scene();
        Assert.Same(first.Popup, MainMenuPopUp.instance);
        // The second popup's component has been taken off its GameObject, yet the object itself
        // still converts to true.
        Assert.Null(second.Popup.gameObject.GetComponent<MainMenuPopUp>());
        Assert.True(second.Popup.gameObject);

        foreach (var button in new[] { first.Yes, first.No })
        {
            // Reopened before each click, so every button's hiding is checked from a shown dialog.
            first.Dialog.SetActive(true);
            button.onClick.Invoke();
            Assert.False(first.Dialog.activeSelf);
        }
    }

    [Fact]
    public void SetPopUpDetailsShowsThePromptAndWiresBothButtons()
    {
        var scene = new Scene();
        string ran = null;
        scene.Popup.SetPopUpDetails("Quest", "Heading", "Go", "Stay", "Instruction", () => ran = "first yes", null);
        // The first argument becomes the GameObject name, then heading and instruction, then the
        // Go/Stay labels.
        Assert.Equal("Quest | Heading | Instruction | Go/Stay | shown", scene.State());
        scene.Yes.onClick.Invoke();
        Assert.Equal("first yes", ran);
        // A button given an action runs it and leaves the dialog shown; the null one hides it.
        Assert.True(scene.Dialog.activeSelf);
        scene.No.onClick.Invoke();
        Assert.False(scene.Dialog.activeSelf);

        // Roles swap here: the no action now runs, and yes no longer runs the first call's action.
        scene.Popup.SetPopUpDetails("Quest", "Heading", "Go", "Stay", "Instruction", null, () => ran = "second no");
        scene.No.onClick.Invoke();
        Assert.Equal("second no", ran);
        Assert.True(scene.Dialog.activeSelf);
        scene.Yes.onClick.Invoke();
        Assert.Equal("second no", ran);
        Assert.False(scene.Dialog.activeSelf);
    }

    [Fact]
    public void ResetPopupLeavesBothButtonsDoingNothing()
    {
        var scene = new Scene();
        var ran = false;
        MainMenuPopUp.instance.RemoveAds(() => ran = true);
        MainMenuPopUp.instance.ResetPopup();
        scene.Yes.onClick.Invoke();
        scene.No.onClick.Invoke();
        Assert.False(ran);
        Assert.True(scene.Dialog.activeSelf);
    }

    [Fact]
    public void ConfirmPromptRunsTheActionOnYesAndHidesOnNo()
    {
        var scene = new Scene();
        var ran = false;
        MainMenuPopUp.instance.RemoveAds(() => ran = true);
        Assert.Equal("Remove Ads | Remove Ads | Do you want to purchase Ads free version ? | Yes/No | shown", scene.State());
        scene.Yes.onClick.Invoke();
        Assert.True(ran);
        scene.No.onClick.Invoke();
        Assert.False(scene.Dialog.activeSelf);
    }

    [Fact]
    public void LinkPromptOpensThisAppsStorePageOnYes()
    {
        var scene = new Scene();
        var output = new StringWriter();
        var standardOutput = Console.Out;
        // The stub's OpenURL writes to standard output; finally restores it even if a click
        // throws.
        Console.SetOut(output);
        try
        {
            MainMenuPopUp.instance.Rateus();
            scene.Yes.onClick.Invoke();
        }
        finally
        {
            Console.SetOut(standardOutput);
        }
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, output.ToString().Trim());
        Assert.True(scene.Dialog.activeSelf);
        scene.No.onClick.Invoke();
        Assert.False(scene.Dialog.activeSelf);
    }

    [Fact]
    public void StartEnablesEachListedMesh()
    {
        // Scene builds both meshes with disabled renderers, so only Start can have enabled them.
        var scene = new Scene("Body", "Head");
        Assert.All(scene.Character.MeshesToActivate, mesh => Assert.True(mesh.GetComponent<SkinnedMeshRenderer>().enabled));
    }
}
