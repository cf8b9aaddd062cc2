// Small replacement of 2D Toolkit (tk2dSprite, tk2dButton), which NuGet does not serve.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
        Engine.say(gameObject.name + ": sprite " + name);
    }
}

public class tk2dButton : MonoBehaviour { }
