// Stand-in for the outside keyboard library KeyboardLib, which cannot be had: it holds only the
// members MelviDex calls, and types through Windows Forms' SendKeys into the focused window.
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace KeyboardLib
{
    static class Keyboard
    {
        /// <summary>
        /// Types the text as it is: the characters SendKeys reads as commands are put in braces.
        /// </summary>
        public static void PressString(string text)
        {
            SendKeys.SendWait(Regex.Replace(text, @"[+^%~(){}\[\]]", "{$0}"));
        }

        public static void PressReturn()
        {
            SendKeys.SendWait("{ENTER}");
        }
    }
}
