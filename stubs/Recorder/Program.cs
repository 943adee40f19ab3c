// Stand-in for the recorder web API; start it with --urls, e.g. --urls http://127.0.0.1:5080.
Recorder.RecorderApi.Build(args).Run();
