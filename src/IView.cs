/*
 * Contracts for views bound to an Entitas entity and for text boards.
 */
using Entitas;

public interface IView
{
    void Link(IEntity entity);
}

interface IBoard
{
    void SetText(string str);
    string GetText();
}
