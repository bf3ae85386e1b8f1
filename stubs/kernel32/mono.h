/* Part of the Windows stand-ins (kernel32, user32): calls into the Mono runtime that loaded the
 * stand-in, through its embedding API, so that handles given to managed code are Mono's own
 * (WaitHandle waits on them) and window messages reach Mono's Windows Forms. */
#ifndef WIN_MONO_H
#define WIN_MONO_H
#include <dlfcn.h>
#include <stddef.h>

static struct {
	int ok;
	void *(*root_domain)(void);
	void *(*domain)(void);
	void *(*attach)(void *);
	void (*detach)(void *);
	void *(*corlib)(void);
	void *(*image_loaded)(const char *);
	void *(*load_partial)(const char *, void *);
	void *(*assembly_image)(void *);
	void *(*class_from_name)(void *, const char *, const char *);
	void *(*method)(void *, const char *, int);
	void *(*invoke)(void *, void *, void **, void **);
	void *(*unbox)(void *);
	void *(*string_new)(void *, const char *);
	void *(*enter_safe)(void **);
	void (*leave_safe)(void *, void **);
	int (*shutting_down)(void);
} mono;

/* finds the runtime's embedding API in the process */
static int mono_load(void)
{
	if (!mono.ok) {
#define S(f, n) if (!(*(void **)&mono.f = dlsym(RTLD_DEFAULT, n))) return 0
		S(root_domain, "mono_get_root_domain"); S(domain, "mono_domain_get"); S(attach, "mono_thread_attach");
		S(detach, "mono_thread_detach"); S(corlib, "mono_get_corlib");
		S(image_loaded, "mono_image_loaded"); S(load_partial, "mono_assembly_load_with_partial_name");
		S(assembly_image, "mono_assembly_get_image"); S(class_from_name, "mono_class_from_name");
		S(method, "mono_class_get_method_from_name"); S(invoke, "mono_runtime_invoke");
		S(unbox, "mono_object_unbox"); S(string_new, "mono_string_new");
		S(enter_safe, "mono_threads_enter_gc_safe_region_unbalanced");
		S(leave_safe, "mono_threads_exit_gc_safe_region_unbalanced");
		S(shutting_down, "mono_runtime_is_shutting_down");
#undef S
		mono.ok = 1;
	}
	return 1;
}

/* the runtime is there and this thread is in it */
static int mono_ready(void)
{
	if (!mono_load()) return 0;
	/* a thread in a P/Invoke call is attached already (and must not attach again) */
	return mono.domain() || mono.attach(mono.root_domain());
}

/* a static method of a class of the given assembly ("mscorlib" or a loaded assembly's name) */
static void *mono_find(const char *assembly, const char *ns, const char *cls, const char *name, int argc)
{
	if (!mono_ready()) return NULL;
	void *img = NULL;
	if (!assembly) img = mono.corlib();
	else if (!(img = mono.image_loaded(assembly))) {
		void *a = mono.load_partial(assembly, NULL);
		img = a ? mono.assembly_image(a) : NULL;
	}
	void *k = img ? mono.class_from_name(img, ns, cls) : NULL;
	return k ? mono.method(k, name, argc) : NULL;
}

/* invokes a static method; NULL when it is missing or threw */
static void *mono_call(void *method, void **args)
{
	void *exc = NULL;
	if (!method) return NULL;
	void *r = mono.invoke(method, NULL, args, &exc);
	return exc ? NULL : r;
}

#define MONO_METHOD(var, asm_, ns, cls, name, argc) \
	static void *var; if (!var) var = mono_find(asm_, ns, cls, name, argc)
#define MONO_RET(type, r) ((r) ? *(type *)mono.unbox(r) : (type)0)
#endif
