/*
 * Bundles an IsolatedElement status, an optional exception and a ResultKind. Both constructors set
 * Kind to Ok, even when an exception is passed, so callers must set Kind themselves for any other
 * outcome.
 */
using System;

internal class OperationResult
{
    private IsolatedElement _Status;
    private Exception _Error;
    private ResultKind _Kind;

    public OperationResult()
    {
        this.Kind = ResultKind.Ok;
    }

    public OperationResult(IsolatedElement Status, Exception Exc)
    {
        this.Kind = ResultKind.Ok;
        this.Status = Status;
        this.Error = Exc;
    }

    public IsolatedElement Status
    {
        get
        {
            return this._Status;
        }
        set
        {
            this._Status = value;
        }
    }

    public Exception Error
    {
        get
        {
            return this._Error;
        }
        set
        {
            this._Error = value;
        }
    }

    public ResultKind Kind
    {
        get
        {
            return this._Kind;
        }
        set
        {
            this._Kind = value;
        }
    }

    /// <summary>
    /// The aliases share values with the main names, so RETRY equals TryAgain, and Enum.ToString on
    /// such a value may give either name.
    /// </summary>
    public enum ResultKind
    {
        Ok,
        Warning,
        Failure,
        Cancelled,
        Unknown,
        Ignore,
        TryAgain,
        Overwrite,
        // The re-install worker's names for the conflict form's three choices.
        RETRY = TryAgain,
        OVERWRITE = Overwrite,
        PROTECT = Ignore
    }
}
