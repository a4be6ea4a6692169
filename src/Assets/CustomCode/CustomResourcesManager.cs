using System;

namespace CustomCode
{
    public static class CustomResourcesManager
    {
        //вызывает callback, когда плагин кастомного кода инициализирован
        public static void isInitPlugin(Action callback)
        {
            callback();
        }
    }
}
