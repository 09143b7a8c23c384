using System;
using System.Collections.Generic;
using RENDALOR.Toolbox.Interfaces.Control;
using RENDALOR.Toolbox.Interfaces.ToolboxObjects;
using Toolbox.Declarations.Objects;

namespace RENDALOR.Toolbox
{
    /// <summary>
    /// Class ToolboxObject is the base class for toolbox objects
    /// </summary>
    public abstract class ToolboxObject : IToolboxObject, IToolboxObjectId
    {
        /// <summary>
        /// The capabilities
        /// </summary>
        protected readonly ToolboxObjectCapabilities _capabilities;

        /// <summary>
        /// The backing field lets the constructor set the id without calling the virtual setter.
        /// </summary>
        private Guid _guid;
        /// <summary>
        /// This stays null until the first error, so null means construction recorded no errors.
        /// </summary>
        private List<string> _createErrors;

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption { get; protected set; }

        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        public virtual Guid Guid
        {
            get => _guid;
            protected set => _guid = value;
        }

        public Version Version { get; protected set; }

        /// <summary>
        /// Gets the <see cref="T:IToolboxObjectCapabilities" /> of this <see cref="T:IToolboxObject" />
        /// </summary>
        /// <value>The capabilities.</value>
        public IToolboxObjectCapabilities Capabilities
        {
            get { return _capabilities; }
        }

        public string ResultsExplainer { get; protected set; }

        /// <summary>
        /// This method is called just before the <see cref="IToolboxObject"/> is actually used. 
        /// Take the opportunity to load data files or perform other initialisation.
        /// Any errors are added to the errorLog.
        /// </summary>
        /// <param name="errorLog"> </param>
        /// <param name="initTask">The task running this initialisation, useful for it's <see cref="IInitTask.ReportProgress"/> </param>
        /// <returns><see langword="true" /> if the toolbox object could be made ready,
        /// <see langword="false" /> otherwise.
        /// </returns>
        public virtual bool Initialize(IList<string> errorLog, IInitTask initTask)
        {
            // Errors recorded during construction surface here. They are appended on every call,
            // so calling twice logs them twice.
            if (_createErrors != null)
                foreach (var err in _createErrors) errorLog.Add(err);
            // Any recorded creation error makes initialization fail. An override that skips the
            // base call loses both the errors and this result.
            return _createErrors == null;
        }

        /// <summary>
        /// Adds the create errors.
        /// </summary>
        /// <param name="err">The err.</param>
        protected void AddCreateErrors(string err)
        {
            // The list is allocated lazily to keep null meaning "no errors".
            if (_createErrors == null)
                _createErrors = new List<string>();
            _createErrors.Add(err);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxObject"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="guid">The guid.</param>
        /// <param name="version">The version</param>
        /// <param name="workWithMixtures">if set to <c>true</c> [work with mixtures].</param>
        /// <param name="workWithTautomericSets">if set to <c>true</c> [work with tautomeric sets].</param>
        /// <param name="isThreadSafe">if set to <c>true</c> [is thread safe].</param>
        protected ToolboxObject(string caption, Guid guid, Version version, bool workWithMixtures, bool workWithTautomericSets,
                             bool isThreadSafe)
        {
            _guid = guid;
            Caption = caption;
            Version = version;
            // Capabilities are fixed from the constructor flags. CanBeDeleted is not among them
            // and stays false.
            _capabilities =
                new ToolboxObjectCapabilities(workWithMixtures, workWithTautomericSets, isThreadSafe);
        }

        /// <inheritdoc/>
        public virtual ITbObjectAbout AboutInfo => ToolboxObjectAbout.NotImplemented(this);
    }
}
