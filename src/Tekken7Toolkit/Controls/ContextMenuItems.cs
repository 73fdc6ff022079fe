/*
 * Collects WinForms MenuItem objects, each built from text, a click handler and a shortcut, in the
 * order they are added.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


namespace Tekken7Toolkit.Controls
{
    public class ContextMenuItems
    {
        public List<MenuItem> MenuItems { get; private set; }
        public ContextMenuItems()
        {
            MenuItems = new List<MenuItem>();
        }
        public void AddMenuItem(string text, EventHandler e, Shortcut shortcut)
        {
            MenuItems.Add(new MenuItem(text, e, shortcut));
        }
    }
}
