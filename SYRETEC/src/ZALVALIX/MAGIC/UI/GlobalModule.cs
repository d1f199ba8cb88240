using System;
using SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;

namespace SYRETEC.ZALVALIX.MAGIC.UI
{
    public static class GlobalModule
    { 
        /// <summary>
        /// Holds the loaded master configuration for the whole program; stays null until one is
        /// assigned.
        /// </summary>
        public static ConfigurationMasterModel? GBLConfigurationMaster;

    /// <summary>
    /// Returns true when the name has none of the listed characters.
    /// </summary>
    public static bool IsValidFileName(string fileName)
        {
            try
            {
                char[] invalidChars =
                {
            '.',   // Dot
            ';',   // Semicolon
            '!',   // Exclamation mark
            ',',   // Comma
            '@',   // At
            '#',   // Hash
            '$',   // Dollar
            '%',   // Percent
            '^',   // Caret
            '&',   // Ampersand
            '*',   // Asterisk
            '+',   // Plus
            '=',   // Equal Sign
            '/',   // Forward Slash
            '\\',  // Backslash
            '?',   // Question Mark
            '\'',  // Apostrophe
            '|',   // Pipe
            ':',   // Colon
            '<',   // Less Than
            '>',   // Greater Than
            '`',   // Grave
            '~',   // Tilde
            '"',   // Quotation Mark
        };

                // Null or empty names pass, and any single listed character fails the whole name,
                // so "report.txt" is rejected because of its dot; pass the name without an
                // extension.
                if (!string.IsNullOrEmpty(fileName) && fileName.IndexOfAny(invalidChars) != -1)
                {
                    return false;
                }    
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }

}
