namespace Autodesk.RevitExtractor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Autodesk.ExtractorUtility;
    using Autodesk.ExtractorUtility.Log;
    using log4net;

    /// <summary>
    /// The class to calculate the parallelism level.
    /// </summary>
    internal class Parallelism
    {
        /// <summary>
        /// The container for parallelism extensions.
        /// </summary>
        private CompositionContainer extensionContainer;

        /// <summary>
        /// The index of translation target.
        /// </summary>
        [Export(typeof(IndexJson))]
        private IndexJson indexJson;

        /// <summary>
        /// The collections of imported parallelism providers.
        /// </summary>
        [ImportMany(typeof(AbstractParallelismProvider))]
        private IEnumerable<AbstractParallelismProvider> parallelismProviders;

        /// <summary>
        /// Initializes a new instance of the <see cref="Parallelism"/> class.
        /// </summary>
        /// <param name="indexJson">The index of translation target.</param>
        public Parallelism(IndexJson indexJson)
        {
            // indexJson must be set before composition, because it is exported to the providers'
            // importing constructors.
            this.indexJson = indexJson;
            this.Initialize();
        }

        /// <summary>
        /// Gets the expected parallelism level from provider or the default one if not determined.
        /// </summary>
        private int Expected
        {
            get
            {
                if (this.parallelismProviders == null)
                {
                    Parallelism.log.Error("Dependency injection didn't worked out to get AbstractParallelismProvider implementations. Use default number of parallel workers.");
                    return Config.MaxParallelism;
                }
                else
                {
                    // The highest parallelism among enabled providers wins, and disabled providers
                    // count as 0. Max throws if no provider was imported, since the sequence is
                    // then empty.
                    return this.parallelismProviders.Max(provider => provider.IsEnabled ? provider.Parallelism : 0);
                }
            }
        }

        /// <summary>
        /// Calculate the desired parallelism level based off of the provider and the ideal
        /// file size limit defined by configuration.
        /// </summary>
        /// <param name="pathToRvt"> The path to the IRvtDatabase.</param>
        /// <returns> The degree of parallelism for the extractor. </returns>
        public int Calculate(string pathToRvt)
        {
            if (!File.Exists(pathToRvt))
            {
                throw new InvalidOperationException("The path to the Revit file doesn't exist: " + pathToRvt);
            }

            var expected = this.Expected;
            // Returns 1 for 0 or 1 without measuring the model, so no enabled provider yields
            // 1.
            if (expected <= 1)
            {
                return 1;
            }

            var TranslationRootFolder = FileSystem.GetRootTranslationFolder(pathToRvt, this.indexJson != null ? this.indexJson.FilePath : string.Empty);
            var composedDesignSize = this.CountTotalFileSize(TranslationRootFolder);
            // The size is reported in whole megabytes through integer division, so 5,767,168 bytes
            // is logged as 5.
            TranslationWorkerLogger.WriteLog($"[[extractor-metrics]]:{{\"rvt-ComposedDesignSize\":\"{composedDesignSize / 1024 / 1024}\"}}");
            
            //If input directory is smaller than the minimum file size or larger than the maximum allowed size return 1.
            if (composedDesignSize < Config.MultiProcessFloorFileSize ||
                composedDesignSize > Config.MultiProcessCeilingTotalFilesSize ||
                Environment.ProcessorCount < expected)
            {
                return 1;
            }
            else
            {
                return expected;
            }
        }

        /// <summary>
        /// Count total file size from input root directory.
        /// </summary>
        /// <param name="inputDirectoryPath">Input root directory path.</param>
        /// <returns>Total file size.</returns>
        private long CountTotalFileSize(string inputDirectoryPath)
        {
            var inputDirectorySize = 0L;
            if (Directory.Exists(inputDirectoryPath))
            {
                var directoryInfo = new System.IO.DirectoryInfo(inputDirectoryPath);
                // Only .rvt files under the translation root count, including linked models in
                // subfolders; a missing root gives 0, which falls below the floor and yields one
                // process.
                var files = directoryInfo.GetFiles("*.rvt", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    inputDirectorySize += file.Length;
                }
            }
            else
            {
                Parallelism.log.Info($"The input directory {inputDirectoryPath} does not exist.");
            }
            return inputDirectorySize;
        }

        /// <summary>
        /// Initialize the <see cref="Autodesk.RevitExtractor.Parallelism"/> instance by loading assemblies
        /// that may have parallelism extensions.
        /// </summary>
        private void Initialize()
        {
            using (var catalog = new AssemblyCatalog(Assembly.GetExecutingAssembly()))
            using (var assemblyCatalog = new AggregateCatalog(catalog))
            {
                DirectoryCatalog extensionCatalog = null;
                var executorFolder = Path.GetDirectoryName(Config.ExecutorAssembly.Location);
                if (executorFolder == null)
                {
                    throw new InvalidOperationException("Unable to determine the current assembly location");
                }

                string extensionDir = Path.Combine(executorFolder, "Extension");
                if (Directory.Exists(extensionDir))
                {
                    // Extension assemblies in the Extension folder can add more providers next to
                    // those built into this assembly.
                    extensionCatalog = new DirectoryCatalog(extensionDir);
                    assemblyCatalog.Catalogs.Add(extensionCatalog);
                }

                try
                {
                    this.extensionContainer = new CompositionContainer(assemblyCatalog);
                    AttributedModelServices.ComposeParts(this.extensionContainer, this);
                }
                finally
                {
                    // The directory catalog is disposed once parts are composed, even when
                    // composition throws.
                    extensionCatalog?.Dispose();
                }
            }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(Parallelism));
    }
}
