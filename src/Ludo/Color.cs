/*
 * The four colours of the Ludo board, in the order the seats follow each other along the track:
 * board slot s is 13 cells after slot s - 1, so the colour of a seat is the selected colour plus its
 * slot offset, and Blue and Green, Red and Yellow sit opposite each other.
 */
namespace Ludo.Data
{
    public enum Color
    {
        Blue,
        Red,
        Green,
        Yellow
    }
}
