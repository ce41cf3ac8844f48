/*
 * Keeps a text-only character grid as one fixed-width string per row, all spaces after
 * construction or Clear. Write takes a 1-based row and column, ignores a start off the grid, and
 * cuts text at the right edge, splicing it into the row so each row keeps exactly width
 * characters. ToString joins the rows with the Newline string after each one, and IsEmpty compares
 * every row with a blank row.
 */
using System;

namespace DortaTro.Scanner.Bridge.LegacyDisplay
{
    public class LCD
    {
        /// <summary>
        /// Defaults to the platform line break; ToString appends it after every row, including the
        /// last.
        /// </summary>
        private string newline = Environment.NewLine;
        private string [] lines;
        public string[] Lines
        {
            get
            {
                return lines;
            }
        }

        int height;
        int width;

        public string Newline
        {
            get
            {
                return newline;
            }
            set
            {
                newline = value;
            }
        }

        public LCD(int height, int width)
        {
            this.width = width;
            this.height = height;
            lines = new string[height];
            Clear();
        }

        internal static char []CreateBlankLine(int width)
        {
            char[] text = new char[width];
            for (int i = 0; i < width; ++i)
            {
                text[i] = ' ';
            }
            return text;
        }

        internal void Clear()
        {
            char[] text = CreateBlankLine(width);
            for (int i = 0; i < height; ++i)
            {
                lines[i] = new string(text);
            }
        }

        internal void WriteCharacter(int linePosition, int characterPosition, byte b)
        {
            // The byte becomes a char by a direct cast, so its values map onto the first 256
            // Unicode code points.
            char[] charbytes = { (char)b }; 
            Write(linePosition, characterPosition, new string(charbytes));
        }

        internal void Write(int linePosition, int characterPosition, string text)
        {
            //Order is reversed compared to simulator as readability is increased
            //And we use 0 indexing
            linePosition--;
            characterPosition--;
            
            if (IsOffScreen(linePosition, characterPosition))
            {
                return;
            }

            // With width 40 and a 0-based column of 35, a 10-character text is cut to 5
            // characters, so it ends at column 39.
            if ((characterPosition + text.Length) > width)
            {
                text = text.Substring(0, width - characterPosition);
            }

            string front = lines[linePosition].Substring(0, characterPosition);
            // The tail is taken after the inserted text, so the text overwrites characters instead
            // of shifting them, and the row keeps its length.
            string back = lines[linePosition].Substring(characterPosition + text.Length);
            lines[linePosition] = front+text+back;
        }

        public bool IsEmpty
        {
            get
            {
                string emptyline = new string(CreateBlankLine(width));
                foreach (string line in Lines)
                {
                    if (line != emptyline)
                        return false;
                }

                return true;
            }
        }

        internal bool IsOffScreen(int linePosition, int characterPosition)
        {
            //Do not allow writing off the top or bottom
            if (linePosition < 0 || linePosition >= height)
            {
                return true;
            }

            //Look for off left or right
            if (characterPosition < 0 || characterPosition >= width)
            {
                return true;
            }
   
            return false;
        }

        public override string ToString()
        {
            string result = string.Empty;
            //Purposefully not using StringBuilder; this class should not be used in high traffic area,
            //as string concat is slow
            foreach (string line in lines)
            {
                result = result + line + newline;
            }
            return result;
        }
    }
}
