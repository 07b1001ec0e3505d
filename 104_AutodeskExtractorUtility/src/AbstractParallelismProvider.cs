/*
 * Base for parallelism providers: a provider is enabled only for a non-empty export type that the
 * index enables, and parallelism defaults to Config.MaxParallelism; a null index is replaced by an
 * empty IndexJson.
 */
using System;


namespace Autodesk.ExtractorUtility
{
    public abstract class AbstractParallelismProvider : IParallelismProvider
    {
        protected readonly IndexJson Index;
        protected readonly string ExportToType;

        protected AbstractParallelismProvider(IndexJson index, string exportToType)
        {
            Index = index ?? new IndexJson();
            ExportToType = exportToType;
        }

        public virtual bool IsEnabled => !string.IsNullOrEmpty(ExportToType)
            && Index.IsExportFormatEnabled(ExportToType);

        public virtual int Parallelism => Config.MaxParallelism;
    }
}
