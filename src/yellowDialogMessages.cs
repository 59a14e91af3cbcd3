/*
 * The title and text of one yellow tutorial dialog, shown in order by the Rummy tutorial.
 */
using System;

[Serializable]
public class yellowDialogMessages
{
    public string TitleString;
    public string DetailString;
}
