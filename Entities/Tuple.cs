/*
 * Defines three- and four-item tuples whose items can be set after creation, and New factories
 * that build them.
 */
namespace Entities
{
    public class Tuple<T1, T2, T3>
    {
        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }
        public T3 Item3 { get; set; }
    }

    public class Tuple<T1, T2, T3, T4>
    {
        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }
        public T3 Item3 { get; set; }
        public T4 Item4 { get; set; }
    }

    public static class Tuple
    {
        /// <summary>
        /// The type arguments are inferred, so New(1, 10m, 700m) gives a Tuple&lt;int, decimal,
        /// decimal&gt;.
        /// </summary>
        public static Tuple<T1, T2, T3> New<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
        {
            return new Tuple<T1, T2, T3> { Item1 = item1, Item2 = item2, Item3 = item3 };
        }

        public static Tuple<T1, T2, T3, T4> New<T1, T2, T3, T4>(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            return new Tuple<T1, T2, T3, T4> { Item1 = item1, Item2 = item2, Item3 = item3, Item4 = item4 };
        }
    }
}
