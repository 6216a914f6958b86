using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    /// <summary>The host's part: starts the player on the Logo scene and turns typed commands into input and frames.</summary>
    public static class Host
    {
        const string Usage = "commands: wait S | press METHOD [N] | drag DX | key escape|space | ad ID,FLAG | show | quit";

        public static void Start()
        {
            Engine.Reset();
            SceneManager.Register("Logo", Scenes.BuildLogo);
            SceneManager.Register("MainScene", Scenes.BuildMain);
            SceneManager.LoadScene("Logo");
        }

        /// <summary>Runs one typed command; false once the game should end.</summary>
        public static bool Run(string line)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string arg = w.Length > 1 ? w[1] : null;
            int n = 0;
            float f;
            if (w.Length == 0) return true;
            if (w[0] == "quit") return false;
            if (w[0] == "wait" && w.Length == 2 && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) Engine.Run(f);
            else if (w[0] == "press" && (w.Length == 2 || w.Length == 3 && int.TryParse(w[2], out n))) Press(arg, n);
            else if (w[0] == "drag" && w.Length == 2 && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) Drag(f);
            else if (w[0] == "key" && (arg == "escape" || arg == "space")) { Input.PressKey(arg == "escape" ? KeyCode.Escape : KeyCode.Space); Engine.Step(); }
            else if (w[0] == "ad" && w.Length == 2 && AndroidControl.Instance) AndroidControl.Instance.gameObject.SendMessage("AndroidCallBack", arg);
            else if (w[0] == "show" && w.Length == 1) Show();
            else Console.WriteLine(Usage);
            return !Application.quitRequested;
        }

        /// <summary>Clicks the button wired to a public method: the N-th active component that has it, or the last one.</summary>
        static void Press(string method, int index)
        {
            var targets = Engine.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>())
                .Where(b => b.enabled && b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null).ToList();
            if (targets.Count == 0 || index > targets.Count) { Console.WriteLine("no active button for " + method); return; }
            MonoBehaviour target = targets[index > 0 ? index - 1 : targets.Count - 1];
            try { target.GetType().GetMethod(method, Type.EmptyTypes).Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>Presses, moves the pointer sideways over ten frames and releases; open scroll views are dragged too.</summary>
        static void Drag(float dx)
        {
            var scrolls = Engine.SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<ScrollRect>()).Where(s => s != null && s.enabled).ToList();
            foreach (ScrollRect s in scrolls) s.GetComponent<IBeginDragHandler>()?.OnBeginDrag(new PointerEventData());
            Input.SetMouse(true, new Vector3(400, 300, 0));
            Engine.Step();
            for (int i = 1; i <= 10; i++)
            {
                Input.SetMouse(true, new Vector3(400 + dx * i / 10, 300, 0));
                Engine.Step();
            }
            Input.SetMouse(false, new Vector3(400 + dx, 300, 0));
            foreach (ScrollRect s in scrolls)
            {
                s.horizontalNormalizedPosition -= dx / (s.content.sizeDelta.x - ((RectTransform)s.transform).sizeDelta.x);
                s.GetComponent<IEndDragHandler>()?.OnEndDrag(new PointerEventData());
            }
            Engine.Step();
        }

        /// <summary>Prints what a player would see: open windows, tips and dialogs, their texts and images.</summary>
        static void Show()
        {
            foreach (GameObject g in Engine.SceneObjects().Where(o => o.activeInHierarchy))
            {
                if (g.GetComponent<AbstractUIWindow>() != null) Console.WriteLine("== " + g.name);
                if (g.GetComponent<Text>() is Text t && t.enabled) Console.WriteLine("  " + g.name + ": " + t.text);
                if (g.GetComponent<Image>() is Image i && i.enabled)
                    Console.WriteLine("  " + g.name + ": [" + (i.sprite ? i.sprite.name : "none") + "] fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
        }
    }
}
