/*
 * Declares two int-backed enumerations and a struct holding a player name, elapsed time,
 * board-size text and move count.
 */
namespace Sliding_Puzzle
{
    public enum enumThemes : int { Zen, Aluminium };
    public enum enumDireccion : int { Arriba, Abajo, Izquierda, Derecha }
    #region Estructura clasificacion
    public struct structClasificacion
    {
        public string Player;
        public System.DateTime TimeElapsed;
        public string BoardSize;
        public int Moves;
    }
    #endregion
}
