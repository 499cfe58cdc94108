// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PWLib.Maths
{
    /// <summary>
    /// One term of a least-squares model: a function of a data row's inputs whose coefficient is fitted.
    /// </summary>
    public class LeastSquaresTerm
    {
        public LeastSquaresTerm(Func<double[], double> function)
        {
            Function = function;
        }

        public Func<double[], double> Function { get; }
    }

    /// <summary>
    /// Linear least squares: each data row holds the term inputs followed by the observed value.
    /// </summary>
    public class LeastSquares
    {
        readonly List<double[]> _rows = new List<double[]>();
        readonly List<LeastSquaresTerm> _terms = new List<LeastSquaresTerm>();

        public double[] TermCoefficients { get; private set; } = new double[0];

        public void AddData(double[] row)
        {
            _rows.Add(row);
        }

        public void AddTerm(LeastSquaresTerm term)
        {
            _terms.Add(term);
        }

        /// <summary>
        /// Solves the normal equations term by term; a term the data cannot settle (its column
        /// depends on the earlier ones) gets a coefficient of 0.
        /// </summary>
        public void Solve()
        {
            int n = _terms.Count;
            var a = new double[n, n];
            var b = new double[n];
            foreach (var row in _rows)
            {
                var inputs = row.Take(row.Length - 1).ToArray();
                var f = _terms.Select(t => t.Function(inputs)).ToArray();
                for (int i = 0; i < n; i++)
                {
                    b[i] += f[i] * row[row.Length - 1];
                    for (int j = 0; j < n; j++)
                        a[i, j] += f[i] * f[j];
                }
            }

            var diagonal = Enumerable.Range(0, n).Select(k => a[k, k]).ToArray();
            var settled = new bool[n];
            for (int k = 0; k < n; k++)
            {
                // What is left of the term once the earlier terms are taken out of it.
                settled[k] = a[k, k] > 1e-12 * diagonal[k];
                if (!settled[k])
                    continue;
                for (int i = k + 1; i < n; i++)
                {
                    double factor = a[i, k] / a[k, k];
                    for (int j = k; j < n; j++)
                        a[i, j] -= factor * a[k, j];
                    b[i] -= factor * b[k];
                }
            }

            var c = new double[n];
            for (int k = n - 1; k >= 0; k--)
            {
                if (!settled[k])
                    continue;
                double sum = b[k];
                for (int j = k + 1; j < n; j++)
                    sum -= a[k, j] * c[j];
                c[k] = sum / a[k, k];
            }
            TermCoefficients = c;
        }

        public double Evaluate(double x, double[] coefficients)
        {
            return _terms.Select((t, i) => coefficients[i] * t.Function(new[] { x })).Sum();
        }
    }

    public static class MathUtil
    {
        public static double Hypot(double a, double b)
        {
            return Math.Sqrt(a * a + b * b);
        }
    }
}
