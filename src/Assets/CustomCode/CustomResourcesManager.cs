using System;

namespace CustomCode
{
	public static class CustomResourcesManager
	{
		static bool initialized;

		//вызывает callback, когда плагин кастомного кода инициализирован
		public static void isInitPlugin (Action callback)
		{
			if (!initialized)
				Init ();

			callback ();
		}

		//в этой сборке плагину нечего загружать
		static void Init ()
		{
			initialized = true;
		}
	}
}
