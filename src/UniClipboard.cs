/*
 * Gives static text clipboard access. UniClipboard creates one board on first use and forwards
 * SetText and GetText to it. On Android the board is AndroidBoard, which calls static setText
 * and getText on a Java class; elsewhere it is StandardBoard, which reads and writes Unity's
 * GUIUtility.systemCopyBuffer through reflection.
 */
using System;
using System.Reflection;
using UnityEngine;

public class UniClipboard
{
    static IBoard _board;

    static IBoard board
    {
        get
        {
            // The board is created only on first access, so its Java class object is made the
            // first time the clipboard is used.
            if (_board == null) _board = Application.platform == RuntimePlatform.Android ? new AndroidBoard() : new StandardBoard();

            return _board;
        }
    }


    public static void SetText(string str)
    {
        board.SetText(str);
    }

    public static string GetText()
    {
        return board.GetText();
    }
}

class StandardBoard : IBoard
{
    static PropertyInfo m_systemCopyBufferProperty = null;

    static PropertyInfo GetSystemCopyBufferProperty()
    {
        // The property is cached after the first lookup; public binding is tried before
        // non-public, and if neither finds it the call throws.
        if (m_systemCopyBufferProperty == null)
        {
            Type T = typeof(GUIUtility);
            m_systemCopyBufferProperty = T.GetProperty("systemCopyBuffer", BindingFlags.Static | BindingFlags.Public);
            if (m_systemCopyBufferProperty == null)
                m_systemCopyBufferProperty =
                    T.GetProperty("systemCopyBuffer", BindingFlags.Static | BindingFlags.NonPublic);
            if (m_systemCopyBufferProperty == null)
                throw new
                    Exception("Can't access internal member 'GUIUtility.systemCopyBuffer' it may have been removed / renamed");
        }

        return m_systemCopyBufferProperty;
    }

    public void SetText(string str)
    {
        GetSystemCopyBufferProperty().SetValue(null, str, null);
    }

    public string GetText()
    {
        return (string)GetSystemCopyBufferProperty().GetValue(null, null);
    }
}

class AndroidBoard : IBoard
{
    AndroidJavaClass cb = new AndroidJavaClass("jp.ne.donuts.uniclipboard.Clipboard");

    public void SetText(string str)
    {
        // The copied text is written to the log on every set.
        Debug.Log("Set Text At AndroidBoard: " + str);

        cb.CallStatic("setText", str);
    }

    public string GetText()
    {
        return cb.CallStatic<string>("getText");
    }
}
