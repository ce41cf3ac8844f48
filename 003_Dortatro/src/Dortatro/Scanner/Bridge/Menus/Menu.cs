/*
 * Id, title and instruction are fixed at construction, while the item list starts empty and
 * callers fill it through the MenuItems reference; SenderType alone stays writable and holds the
 * enum's zero value until it is set.
 */
using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Menus
{
    /// <summary>
    /// A menu the engine builds with CreateMenu and AddOptionToMenu.
    /// </summary>
    public class Menu
    {
        private readonly int id;
        private readonly string title;
        private readonly string instruction;
        /// <summary>
        /// Readonly fixes only the list reference; items can still be added, removed or cleared
        /// through MenuItems.
        /// </summary>
        private readonly List<MenuItem> menuItems = new List<MenuItem>();
        private SenderType senderType;

        public Menu(int id, string title, string instruction)
        {
            this.id = id;
            this.title = title;
            this.instruction = instruction;
        }

        public int Id
        {
            get { return id; }
        }

        public string Title
        {
            get { return title; }
        }

        public string Instruction
        {
            get { return instruction; }
        }

        public List<MenuItem> MenuItems
        {
            get { return menuItems; }
        }

        public SenderType SenderType
        {
            get { return senderType; }
            set { senderType = value; }
        }
    }
}
