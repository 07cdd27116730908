namespace yaml
{
    /// <summary>
    /// Reads YAML onto an object through YamlDotNet; keys name the object's public fields and
    /// properties as they are written.
    /// </summary>
    public static class YamlDeserializer
    {
        public static T Deserialize<T>(string text)
        {
            return new YamlDotNet.Serialization.Deserializer().Deserialize<T>(text);
        }
    }
}
