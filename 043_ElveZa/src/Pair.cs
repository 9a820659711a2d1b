namespace ElveZa {
    /// <summary>
    /// A generic class that is the spiritual equivalent of the STL pair.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    class Pair<T,U>
    {
        /// <summary>
        /// Both members start at default(T) and default(U), which is null for reference types.
        /// </summary>
        public Pair()
        {
        }

        /// <summary>
        /// Equals and GetHashCode are not overridden, so two pairs with equal members remain
        /// distinct keys. Members stay settable after construction.
        /// </summary>
        public Pair(T first, U second)
        {
            this.First = first;
            this.Second = second;
        }

        /// <summary>
        /// The first element of the pair.
        /// </summary>
        private T first;
        public T First
        {
            get 
            {
                return first;
            }
            set
            {
                first = value;
            }
        }

        /// <summary>
        /// The second element of the pair
        /// </summary>
        private U second;
        public U Second
        {
            get
            {
                return second;
            }
            set
            {
                second = value;
            }
        }
    }
}
