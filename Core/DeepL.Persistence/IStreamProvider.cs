using System.IO;

namespace DeepL.Persistence;

// deliberately no PublicAPI-Annotation
public interface IStreamProvider { Stream GetStream(StreamModes modes); }
