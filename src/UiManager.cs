using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the pages, the back stack between them, and runs the visible pages each frame.
/// </summary>
[Serializable]
public class UiManager
{
    private List<UiPage> mPages = new List<UiPage>();
    private List<Type> mBackStack = new List<Type>();
    private Texture2D mBlackTexture;

    /// <summary>
    /// The page of that type, created and started on first request.
    /// </summary>
    public virtual UiPage GetUiPage(Type type)
    {
        foreach (UiPage page in mPages)
        {
            if (page.GetType() == type)
                return page;
        }
        UiPage created = (UiPage)new GameObject(type.Name).AddComponent(type);
        AddUiPage(created);
        return created;
    }

    /// <summary>
    /// Takes a page created and configured by the caller, and starts it.
    /// </summary>
    public virtual void AddUiPage(UiPage page)
    {
        mPages.Add(page);
        page.Startup();
    }

    public virtual void ShowNextPage(Type from, string pageName)
    {
        mBackStack.Add(from);
        GetUiPage(typeof(UiManager).Assembly.GetType(pageName)).Show();
    }

    public virtual void PopPrePage()
    {
        if (mBackStack.Count > 0)
            mBackStack.RemoveAt(mBackStack.Count - 1);
    }

    /// <summary>
    /// The page type remembered last on the back stack, or null.
    /// </summary>
    public virtual Type GetPrePage()
    {
        return mBackStack.Count > 0 ? mBackStack[mBackStack.Count - 1] : null;
    }

    public virtual void HideAllPages()
    {
        foreach (UiPage page in mPages.ToArray())
            page.Hide();
    }

    public virtual Texture2D GetBlackTexture()
    {
        if (!mBlackTexture)
        {
            mBlackTexture = new Texture2D(1, 1);
            mBlackTexture.name = "black";
        }
        return mBlackTexture;
    }

    public virtual void UpdateUi(float deltaTime)
    {
        Singleton<UiPageAnimationManager>.Instance().UpdateAnim(deltaTime);
        foreach (UiPage page in mPages.ToArray())
        {
            if (page.IsVisible())
                page.StepPage(deltaTime);
        }
    }

    /// <summary>
    /// Renders the visible pages, the modal ones last so they lie on top. A mouse event goes to the
    /// modal pages first, so the page on top can use it up before the pages under it.
    /// </summary>
    public virtual void RenderUi()
    {
        EventType type = Event.current.type;
        bool modalFirst = type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag;
        RenderPages(modalFirst);
        RenderPages(!modalFirst);
    }

    private void RenderPages(bool modal)
    {
        foreach (UiPage page in mPages.ToArray())
        {
            if (page.IsModal() == modal)
                page.Render();
        }
    }
}
