/*
 * Holds a name paired with an arbitrary value. ToString returns the name, so lists display the
 * name.
 */
using System;

internal class NamedValue
{
    private string _Name;
    private object _Value;

    public NamedValue()
    {
    }

    /// <summary>
    /// Only the constructors reject null. The parameterless constructor leaves both fields null,
    /// and the setters accept null.
    /// </summary>
    public NamedValue(string name)
    {
        if (name == null)
            throw new ArgumentNullException("name");

        this._Name = name;
    }

    public NamedValue(string name, object value)
    {
        if (name == null)
            throw new ArgumentNullException("name");

        if (value == null)
            throw new ArgumentNullException("value");

        this._Name = name;
        this._Value = value;
    }

    public string Name
    {
        get
        {
            return this._Name;
        }
        set
        {
            this._Name = value;
        }
    }

    public object Value
    {
        get
        {
            return this._Value;
        }
        set
        {
            this._Value = value;
        }
    }

    /// <summary>
    /// This returns null for an instance made with the parameterless constructor whose Name was
    /// never set.
    /// </summary>
    public override string ToString()
    {
        return this._Name;
    }
}
