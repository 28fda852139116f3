namespace Welvitor.PdfCommon.Net.Constants
{
    /// <summary>
    /// A value as the native engine knows it, such as an option name.
    /// </summary>
    public sealed class NativeConstant<T>
    {
        private readonly T _value;

        public NativeConstant(T value) { _value = value; }

        public T Value { get { return _value; } }
    }
}
