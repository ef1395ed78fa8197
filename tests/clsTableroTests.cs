/*
 * Turns off parallel test runs for the whole test assembly, so these tests and the window and file
 * tests run one at a time. The tests check that Mover moves the tile beside the hole and counts
 * it, refuses and does not count moves at the edge, and that Resuelto and Barajar agree.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sliding_Puzzle.Tests
{
    public class clsTableroTests
    {
        [Fact]
        public void MoverSlidesTheTileBesideTheHoleAndCounts()
        {
            clsTablero tablero = new clsTablero(3); // hole at (2,2)
            Assert.True(tablero.Mover(enumDireccion.Abajo)); // tile above comes down
            Assert.Equal(6, tablero[2, 2]);
            Assert.Equal(0, tablero[1, 2]);
            Assert.True(tablero.Mover(enumDireccion.Derecha)); // tile left goes right
            Assert.Equal(5, tablero[1, 2]);
            Assert.True(tablero.Mover(enumDireccion.Arriba)); // tile below goes up
            Assert.Equal(8, tablero[1, 1]);
            Assert.True(tablero.Mover(enumDireccion.Izquierda)); // tile right goes left
            Assert.Equal(6, tablero[2, 1]);
            Assert.Equal(0, tablero[2, 2]);
            // After these four moves the hole is back at (2,2), but rows 1 and 2 now read 4 8 5
            // and 7 6 0, so the board is not solved.
            Assert.Equal(4, tablero.Movimientos);
        }

        [Fact]
        public void MoveAtTheEdgeIsRefusedAndNotCounted()
        {
            clsTablero tablero = new clsTablero(4); // hole bottom right
            // A hole at the bottom right has no row below and no column to the right, so Arriba
            // and Izquierda fall outside the board and return false.
            Assert.False(tablero.Mover(enumDireccion.Arriba));
            Assert.False(tablero.Mover(enumDireccion.Izquierda));
            Assert.Equal(0, tablero.Movimientos);
            Assert.Equal(0, tablero[3, 3]);
        }

        [Fact]
        public void SolvedOnlyInReadingOrderWithTheHoleLast()
        {
            clsTablero tablero = new clsTablero(3);
            Assert.True(tablero.Resuelto);
            tablero.Mover(enumDireccion.Derecha);
            Assert.False(tablero.Resuelto);
            tablero.Mover(enumDireccion.Izquierda);
            Assert.True(tablero.Resuelto);
            // The seed makes the shuffle repeat the same way on each run; Barajar keeps shuffling
            // until the board is unsolved and resets the count to 0.
            tablero.Barajar(new Random(1));
            Assert.False(tablero.Resuelto);
            Assert.Equal(0, tablero.Movimientos);
        }
    }
}
