using System;

namespace Sliding_Puzzle
{
    /// <summary>
    /// An N x N board: tiles 1..N*N-1 and the hole (0).
    /// </summary>
    public class clsTablero
    {
        #region Campos
        private readonly int[] casillas;
        private int hueco; // index of the hole
        public int Tamano { get; private set; }
        public int Movimientos { get; private set; }
        #endregion

        #region Constructor
        // Starts solved
        public clsTablero(int tamano)
        {
            Tamano = tamano;
            casillas = new int[tamano * tamano];
            for (int i = 0; i < casillas.Length - 1; i++)
                casillas[i] = i + 1;
            hueco = casillas.Length - 1;
        }
        #endregion

        #region Reglas
        public int this[int fila, int columna]
        {
            get { return casillas[fila * Tamano + columna]; }
        }

        public bool Resuelto
        {
            get
            {
                for (int i = 0; i < casillas.Length - 1; i++)
                    if (casillas[i] != i + 1) return false;
                return true;
            }
        }

        // Slides the tile beside the hole in that direction into it; false when there is none
        public bool Mover(enumDireccion direccion)
        {
            int fila = hueco / Tamano, columna = hueco % Tamano;
            switch (direccion)
            {
                case enumDireccion.Arriba: fila++; break;
                case enumDireccion.Abajo: fila--; break;
                case enumDireccion.Izquierda: columna++; break;
                case enumDireccion.Derecha: columna--; break;
            }
            if (fila < 0 || fila >= Tamano || columna < 0 || columna >= Tamano) return false;
            int origen = fila * Tamano + columna;
            casillas[hueco] = casillas[origen];
            casillas[origen] = 0;
            hueco = origen;
            Movimientos++;
            return true;
        }

        // Random legal moves, so the board stays solvable; never left solved
        public void Barajar(Random azar)
        {
            do
            {
                for (int i = 0; i < casillas.Length * 20; i++)
                    Mover((enumDireccion)azar.Next(4));
            } while (Resuelto);
            Movimientos = 0;
        }
        #endregion
    }
}
