/*
 * Runs a particle swarm search over D bounded coordinates and returns the best position found
 * together with its cost. Each evaluation builds a fresh Maliyet from the first three coordinates
 * and the stored placement data, so evaluations never share centroid state. Particles move under
 * inertia plus pulls toward their own best and the swarm's best; positions are rounded to
 * resolution decimals and clamped to rang. A small chance per step restarts a particle at random,
 * and during the regular step an evaluation returning -1 leaves the bests unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Polygon
{
    class PSO
    {
        private double target;
        /// <summary>
        /// Number of coordinates per particle; Calc_func_values reads indices 0 to 2, so D must be
        /// at least 3.
        /// </summary>
        private int D;
        private int numParticles;
        private int epochs;
        /// <summary>
        /// rang[j][0] and rang[j][1] are the lower and upper bounds of coordinate j.
        /// </summary>
        private List<double[]> rang;
        private List<PointF> TempPolygon;
        private List<List<PointF>> Polygons;
        private List<PointF> material;
        /// <summary>
        /// Passed to Maliyet, which negates the cost when it is true; SOLVER negates it back in its
        /// result.
        /// </summary>
        private bool minmax;
        /// <summary>
        /// Number of decimal places that every position and velocity component is rounded to.
        /// </summary>
        private byte resolution;
        private int dir;
        private int angle;
        private int X_Eksenmin;
        private int X_Eksenmax;
        private int Y_Eksenmin;
        private int Y_Eksenmax;

        public PSO(int D, int numParticles, int epochs, double target, List<double[]> rang, bool minmax, byte resolution)
        {
            this.D = D;
            this.numParticles = numParticles;
            this.epochs = epochs;
            this.target = target;
            this.rang = rang;
            this.minmax = minmax;
            this.resolution = resolution;
        }
        public PSO(int D, int numParticles, int epochs, double target, List<double[]> rang, bool minmax, byte resolution, List<PointF> TempPolygon, List<List<PointF>> Polygons, List<PointF> material, int dir, int angle, int X_Eksenmin, int X_Eksenmax, int Y_Eksenmin, int Y_Eksenmax)
        {
            this.D = D;
            this.numParticles = numParticles;
            this.epochs = epochs;
            this.target = target;
            this.rang = rang;
            this.minmax = minmax;
            this.resolution = resolution;
            this.TempPolygon = TempPolygon;
            this.Polygons = Polygons;
            this.material = material;
            this.dir = dir;
            this.angle = angle;
            this.X_Eksenmin = X_Eksenmin;
            this.X_Eksenmax = X_Eksenmax;
            this.Y_Eksenmin = Y_Eksenmin;
            this.Y_Eksenmax = Y_Eksenmax;
        }
        public double[] SOLVER()
        {
            // A fixed seed makes every run with the same inputs produce the same swarm and result.
            Random rnd = new Random(0);
            Particle[] swarm = new Particle[numParticles];
            double[] globalBestPosition = new double[D];
            double minError = Double.MaxValue;
            for (int i = 0; i < swarm.Length; ++i)
            {
                double[] randomPosition = new double[D];
                for (int j = 0; j < randomPosition.Length; ++j)
                {
                    randomPosition[j] = Math.Round(rnd.NextDouble() * (rang[j][1] - rang[j][0]) + rang[j][0], resolution);
                }
                double err = Calc_func_values(randomPosition);
                double[] randomVelocity = new double[D];
                for (int j = 0; j < randomVelocity.Length; ++j)
                {
                    // The initial velocity is drawn between a tenth of each bound; for example, a
                    // range of 0..200 gives velocities in 0..20.
                    double lo = rang[j][0] * 0.1;
                    double hi = rang[j][1] * 0.1;
                    randomVelocity[j] = (hi - lo) * rnd.NextDouble() + lo;
                }
                // A particle starts as its own best, so bestError equals error and bestPosition
                // equals position. A cost of exactly -1 is skipped here too, as in the main loop.
                swarm[i] = new Particle(randomPosition, err, randomVelocity, randomPosition, err != -1 ? err : Double.MaxValue);
                if (swarm[i].error < minError && err != -1)
                {
                    minError = swarm[i].error;
                    swarm[i].position.CopyTo(globalBestPosition, 0);
                }
            }
            // Inertia w and the coefficients c1 and c2 weight the previous velocity, the pull
            // toward the particle's best and the pull toward the swarm's best.
            double w = 0.729;
            double c1 = 1.49445;
            double c2 = 1.49445;
            double r1, r2;
            // A particle with a valid evaluation has a 1% chance per epoch to restart at a random
            // position and forget its personal best.
            double probDeath = 0.01;
            int epoch = 0;
            // Scratch arrays reused for every particle; their values are copied into the particle
            // before the next particle overwrites them.
            double[] newVelocity = new double[D];
            double[] newPosition = new double[D];
            double err2;
            Particle currP;
            double die;
            while (epoch < epochs)
            {
                for (int i = 0; i < swarm.Length; ++i)
                {
                    currP = swarm[i];
                    for (int j = 0; j < currP.velocity.Length; ++j)
                    {
                        r1 = rnd.NextDouble();
                        r2 = rnd.NextDouble();
                        // Example with w 0.729, a velocity of 1, both bests 2 ahead and r1 = r2 =
                        // 0.5: 0.729 + 1.49445 + 1.49445 ≈ 3.718, then rounded to resolution
                        // decimals.
                        newVelocity[j] = Math.Round(w * currP.velocity[j] + c1 * r1 * (currP.bestPosition[j] - currP.position[j]) + c2 * r2 * (globalBestPosition[j] - currP.position[j]), resolution);
                    }
                    newVelocity.CopyTo(currP.velocity, 0);
                    for (int j = 0; j < currP.position.Length; ++j)
                    {
                        newPosition[j] = Math.Round(currP.position[j] + newVelocity[j], resolution);
                        // An out-of-range coordinate is clamped to the bound itself.
                        if (newPosition[j] < rang[j][0])
                        { newPosition[j] = rang[j][0]; }
                        else if (newPosition[j] > rang[j][1])
                        { newPosition[j] = rang[j][1]; }
                    }
                    newPosition.CopyTo(currP.position, 0);
                    err2 = Calc_func_values(newPosition);
                    // error always holds the latest evaluation, while the bests change only on a
                    // lower valid cost.
                    currP.error = err2;
                    if (err2 != -1)
                    {
                        if (err2 < currP.bestError)
                        {
                            newPosition.CopyTo(currP.bestPosition, 0);
                            currP.bestError = err2;
                        }
                        if (err2 < minError)
                        {
                            newPosition.CopyTo(globalBestPosition, 0);
                            minError = err2;
                        }
                        die = rnd.NextDouble();
                        if (die < probDeath)
                        {
                            for (int j = 0; j < currP.position.Length; ++j)
                            {
                                currP.position[j] = Math.Round(rnd.NextDouble() * (rang[j][1] - rang[j][0]) + rang[j][0], resolution);
                            }
                            currP.error = Calc_func_values(currP.position);
                            currP.position.CopyTo(currP.bestPosition, 0);
                            currP.bestError = currP.error;
                            if (currP.error < minError)
                            {
                                minError = currP.error;
                                currP.position.CopyTo(globalBestPosition, 0);
                            }
                        }
                    }
                }
                ++epoch;
            }
            // The result holds the D coordinates followed by the cost; with minmax true, cost had
            // negated the fitness, so negating again returns the fitness itself, for example -130
            // becomes 130.
            double[] result = new double[D + 1];
            globalBestPosition.CopyTo(result, 0);
            result[D] = minmax == true ? -minError : minError;
            return result;
        }

        /// <summary>
        /// A new Maliyet per call keeps the centroid fields from carrying over between evaluations.
        /// </summary>
        private double Calc_func_values(double[] sol)
        {
            Maliyet maliyet = new Maliyet(new double[] { sol[0], sol[1], sol[2] }, minmax, TempPolygon, Polygons, material, dir, angle, X_Eksenmin, X_Eksenmax, Y_Eksenmin, Y_Eksenmax);
            return maliyet.cost();
        }
        /// <summary>
        /// The constructor copies every array, so passing the same array as pos and bestPos still
        /// gives independent position and bestPosition arrays that SOLVER can overwrite in place.
        /// </summary>
        private class Particle
        {
            public double[] position;
            public double error;
            public double[] velocity;
            public double[] bestPosition;
            public double bestError;

            public Particle(double[] pos, double err, double[] vel, double[] bestPos, double bestErr)
            {
                this.position = new double[pos.Length];
                pos.CopyTo(this.position, 0);
                this.error = err;
                this.velocity = new double[vel.Length];
                vel.CopyTo(this.velocity, 0);
                this.bestPosition = new double[bestPos.Length];
                bestPos.CopyTo(this.bestPosition, 0);
                this.bestError = bestErr;
            }
        }
    }
}
