/// <summary>
/// Contract for components that attach and detach a data binding through Bind and Unbind.
/// </summary>
public interface IDataBindingComponent
{

    void Bind();

    void Unbind();

}
