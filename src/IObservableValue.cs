/// <summary>
/// Represents an observable value for data binding purposes
/// </summary>
public interface IObservableValue
{

    /// <summary>
    /// Value is untyped, so consumers must cast it to the expected type.
    /// </summary>
    object Value { get; }

    bool HasChanged { get; }

}
