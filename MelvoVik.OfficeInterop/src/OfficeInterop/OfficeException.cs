/*
 * Defines the exceptions used for Office interop failures. Every type derives from
 * OfficeException, so a single catch handles all of them, and the version-related types share
 * VersionException, which carries the instance and its current version. Most types carry no
 * message and signal their condition by type alone; a few keep a related value such as a file
 * name, index, argument or instance, each fixed at construction through a private setter.
 */
using System;

namespace MelvoVik.OfficeInterop
{
    public class OfficeException : Exception
    {
        public OfficeException() : base() { }
        public OfficeException(string _msg) : base(_msg) { }
        /// <summary>
        /// This constructor and the one in UnknownException keep an inner exception, so a
        /// lower-level failure can travel with the Office-level one.
        /// </summary>
        public OfficeException(string _msg, Exception _inner) : base(_msg, _inner) { }
    }
    public class UnknownException : OfficeException
    {
        /// <summary>
        /// Wraps an unexpected exception as InnerException under a fixed message, so callers that
        /// catch OfficeException also receive it.
        /// </summary>
        public UnknownException(Exception e) : base("알려지지 않은 예외", e) { }
    }
    public class InstanceAlreadyCreatedException : OfficeException
    {
        public object Instance { get; private set; }
        /// <summary>
        /// Keeps the instance passed by the thrower alongside the exception.
        /// </summary>
        public InstanceAlreadyCreatedException(System.Object _instance) : base() { Instance = _instance; }
    }
    public class NotInstalledException : OfficeException
    {
        public NotInstalledException() : base() { }
    }
    public class MSIErrorException : OfficeException
    {
        public MSIErrorException() : base() { }
    }
    public class LibraryNotRegisteredException : OfficeException
    {
        public LibraryNotRegisteredException() : base() { }
    }
    public class CantLoadLibraryException : OfficeException
    {
        public CantLoadLibraryException() : base() { }
    }
    public class NotRegisteredException : OfficeException
    {
        public NotRegisteredException() : base() { }
    }
    public class InterfaceNotRegisteredException : OfficeException
    {
        public InterfaceNotRegisteredException() : base() { }
    }
    public class ServerExecutionFailureException : OfficeException
    {
        public ServerExecutionFailureException() : base() { }
    }
    public class RPCServerUnavailableException : OfficeException
    {
        public RPCServerUnavailableException() : base() { }
    }

    public class ElevationRequiredException : OfficeException
    {
        public ElevationRequiredException() : base() { }
    }

    public class VersionException : OfficeException
    {
        public object Instance { get; private set; }
        public Version CurrentVersion { get; private set; }
        /// <summary>
        /// Base for the version conditions: TooLowVersionException adds a required version, and the
        /// two warning types add nothing beyond the base fields.
        /// </summary>
        public VersionException(object _instance, Version _current) : base()
        {
            Instance = _instance;
            CurrentVersion = _current;
        }
    }
    public class TooLowVersionException : VersionException
    {
        public Version RequiredVersion { get; private set; }
        /// <summary>
        /// Adds the required version, so a handler can report the current and required versions
        /// together.
        /// </summary>
        public TooLowVersionException(object _instance, Version _current, Version _required) : base(_instance, _current) { RequiredVersion = _required; }
    }
    public class TooHighVersionWarningException : VersionException
    {
        public TooHighVersionWarningException(object _instance, Version _current) : base(_instance, _current) { }
    }
    public class BuildVersionWarningException : VersionException
    {
        public BuildVersionWarningException(object _instance, Version _current) : base(_instance, _current) { }
    }

    public class FileIsNotOpenException : OfficeException
    {
        public FileIsNotOpenException() : base() { }
    }

    public class FileIsAlreadyOpenedException : OfficeException
    {
        public string Filename { get; private set; }
        /// <summary>
        /// Records the file name supplied by the thrower.
        /// </summary>
        public FileIsAlreadyOpenedException(string _filename) : base() { Filename = _filename; }
    }

    public class InvalidPasswordException : OfficeException
    {
        public InvalidPasswordException() : base() { }
    }

    public class InvalidFileFormatException : OfficeException
    {
        public InvalidFileFormatException() : base() { }
        /// <summary>
        /// Besides the base class and UnknownException, this is the only type here that accepts a
        /// message and an inner exception.
        /// </summary>
        public InvalidFileFormatException(string msg, Exception inner) : base(msg, inner) { }
    }
    public class InvalidIndexException : OfficeException
    {
        public string Index { get; private set; }
        /// <summary>
        /// The index is stored as a string, whatever form it had at the call site.
        /// </summary>
        public InvalidIndexException(string _index) : base() { Index = _index; }
    }
    public class InvalidArgumentException : OfficeException
    {
        public string Argument { get; private set; }
        public object Value { get; private set; }
        /// <summary>
        /// Keeps both the argument name and the rejected value; Value is an object, so any type can
        /// be stored.
        /// </summary>
        public InvalidArgumentException(string _arg, object _value) : base() { Argument = _arg; Value = _value; }
    }
    public class UnavailableMethodCallException : OfficeException
    {
        public UnavailableMethodCallException() : base() { }
    }
}
