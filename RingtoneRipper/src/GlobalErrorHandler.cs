/*
 * Writes the full exception text to the console and, when Show is true, also shows it in a message
 * box.
 */
using System;
using System.Windows.Forms;

public class GlobalErrorHandler
{
    public static void HandleError(Exception Ex, bool Show)
    {
        Console.WriteLine(Ex.ToString());
        if (Show)
        {
            System.Windows.Forms.MessageBox.Show("Errors have occured.\n" + Ex.ToString(), "Ringtone Ripper");
        }
    }
}
